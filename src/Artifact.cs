/*
 * Models one owned item (its kind, level, serial number, durability and optional expiry) with JSON
 * round-tripping and price, upgrade, repair and slot queries. Most of these values come from the
 * ArtifactsConfig entry looked up by kind through Config. Config logs an error and returns null
 * for a kind with no entry. IsWorking and the CanEquip, CanUpgrade, CanSell and CanRepair checks
 * first test ownership against the given player, and call Destroy when it fails. So asking about
 * an item the player no longer owns also removes it.
 */
using System;

using Boomlagoon.JSON;
using UnityEngine;

public class Artifact
{
    public Artifact()
    {
        DurabilityChecked();
    }

    public ArtifactKind ArtifactKind { get; private set; }
    public pint Level { get; private set; }
    public int Serial { get; private set; }
    /// <summary>
    /// The checks compare this against 0.0001 and 0.9999, so it runs from broken near zero to full
    /// near one, and GetSellPrice scales by it.
    /// </summary>
    public float Durability;
    public DateTime? expireDate;
    internal int positionInSlot = -1;
    internal ArtifactSlot slot;

    /// <summary>
    /// Game time from Time.time of the last durability check, stamped by DurabilityChecked at
    /// construction and on OnEquip.
    /// </summary>
    internal float LastDurabilityCheck;

    private ArtifactItemSlot currentStandartItemSlot;

    internal ArtifactItemSlot CurrentStandartItemSlot
    {
        get { return currentStandartItemSlot; }
    }

    public Artifact (ArtifactKind artifactKind, int level, int serial) {
        Level = (pint) level;
        Serial = serial;
        ArtifactKind = artifactKind;
        DurabilityChecked();
    }

    public static Artifact Deserialize(string s) {
        return DeserializeJson(JsonObject.Parse(s));
    }

    public static Artifact DeserializeJson(JsonObject source)
    {
        if (source == null)
        {
            return null;
        }

        // The parameterless constructor also stamps LastDurabilityCheck.
        var artifact = new Artifact();
        var durability = (float)source.GetNumber("Durability");
        // A NaN reading leaves Durability at its default of zero, matching SerializeJson, which
        // leaves a zero durability out.
        if (!float.IsNaN(durability))
        {
            artifact.Durability = durability;
        }

        // A present but empty expireDate, or one that fails to parse (logged), leaves the date
        // null, the same as a missing key.
        if (source.ContainsKey ("expireDate")) {
            if (!string.IsNullOrEmpty(source.GetString("expireDate"))) {
                try {
                    artifact.expireDate = DateTime.Parse(source.GetString("expireDate")); 
                }
                catch (FormatException) {
                    Debug.Log("Wrong date format: " + source.GetString("expireDate")); 
                }
            } 
        } else {
            artifact.expireDate = null; 
        }

        // ArtifactKind stays None when the text is empty or Enum.Parse rejects it; the error is
        // logged, not thrown.
        artifact.ArtifactKind = ArtifactKind.None;
        try
        {
            var kindText = source.GetString("ArtifactKind");
            // Reverses the EncodeNonAsciiCharacters step that SerializeJson applies to the kind
            // name.
            kindText = Utils.DecodeEncodedNonAsciiCharacters(kindText);
            if (kindText != string.Empty)
            {
                artifact.ArtifactKind = (ArtifactKind)Enum.Parse(typeof(ArtifactKind), kindText);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Enum parse error " + e);
        }

        // Level is written as Level.EncryptForSave() and is rebuilt here by pint.Parse.
        artifact.Level = pint.Parse(source.GetObject("Level"));
        artifact.Serial = (int)source.GetLong("Serial");

        return artifact;
    }

    public string Serialize()
    {
        return "/*json*/" + SerializeJson();
    }

    public JsonObject SerializeJson()
    {
        var result = new JsonObject();
        result.Add("_t", "Artifact");        
        // Zero durability and a zero serial are left out of the output.
        if (Durability != 0)
        {
            result.Add("Durability", Durability);
        }
        // Only a set, non-default expiry is written, as ToString text that DeserializeJson reads
        // back with DateTime.Parse.
        if (expireDate.HasValue && expireDate != default(DateTime)) {
            result.Add("expireDate", expireDate.ToString()); 
        }
        result.Add("ArtifactKind", Utils.EncodeNonAsciiCharacters(ArtifactKind.ToString()));
        result.Add("Level", Level.EncryptForSave());

        if (Serial != 0) result.Add("Serial", (long)Serial);
        return result;
    }

    public ArtifactsConfig Config {
        get { 
            ArtifactsConfig config;
            if(ArtifactsSetup.Artifacts.TryGetValue(ArtifactKind, out config)) {
                return config;
            } else {
                Debug.LogError("No config for artifact "+ArtifactKind);
                return null;
            }
        }
    }
    
    public bool CanExpire() {
        return this.expireDate!=null;
    }
    
    public bool IsExpired() {
        // An item with no expiry date never expires, as CanExpire reports.
        return this.expireDate!=null && this.expireDate<DateTime.UtcNow;
    }

    public bool IsOwnedBy(SessionPlayer player) {
        return player.OwnsArtifact(this);
    }

    /// <summary>
    /// An unowned artifact is destroyed; otherwise it works only with durability above 0.0001 and a
    /// configured slot other than None.
    /// </summary>
    internal bool IsWorking(SessionPlayer player) {
        if(!IsOwnedBy(player)) {
            Destroy();
            return false;
        }
        return Durability > 0.0001f && GetWorkingSlot() != ArtifactSlot.None;
    }

    public bool CanBeEquipped(SessionPlayer player) {

        if(!IsOwnedBy(player)) {
            Destroy();
            return false;
        }

        if(GetWorkingSlot() == ArtifactSlot.None) {
            return false;
        }
        return Durability > 0.0001f;
    }
    
    public ArtifactSlot GetWorkingSlot() {
        return Config.Slot;
    }
    
    public string GetDescription() {
        return Localization.Get(ArtifactKind+"Descr");
    }
    
    /// <summary>
    /// A level of 0 means the current level, so callers can pass another level to preview its
    /// stats.
    /// </summary>
    public string GetStatsDescription(SessionPlayer player, int level=0) {
        if(level==0) {
            level = (int)Level;
        }
        return Config.ArtifactDescription(ArtifactKind, level, player);
    }

    #region Actions

    public bool CanUpgrade(SessionPlayer player) {

        if(!IsOwnedBy(player)) {
            Destroy();
            return false;
        }

        return (int)Level < Config.MaxArtifactLevel;
    }
    
    /// <summary>
    /// Uses the per-level UpgradeCostGold table when present, otherwise 1/50 of the buy price at
    /// the player's highest unlocked level by integer division, e.g. 2600 gives 52.
    /// </summary>
    public int GetUpgradeCost() {
        if(Config.UpgradeCostGold!=null)
            return Config.UpgradeCostGold.GetIntValue((int)Level);
        return Config.BuyPriceGold.GetIntValue(Session.GetPlayer().GetMaxUnlockedLevel())/50;
    }
    
    public float GetUpgradeProbability() {
        return Config.UpgradeProbability.GetValue((int)Level);
    }

    public bool CanSell(SessionPlayer player) {

        if(!IsOwnedBy(player)) {
            Destroy();
            return false;
        }

        return Config.CanSell;
    }
    
    public int GetSellPrice() {
        // Base price is the SellPriceGold entry, or the buy price divided by 2.5. It is scaled by
        // durability, rounded to tens, with a floor of 100. E.g. buy 1000 gives base 400, and
        // durability 0.5 gives 200; durability 0.1 gives 40, raised to 100.
        var sellPrice = Config.SellPriceGold != null ? Config.SellPriceGold.GetValue((int)Level) : Config.BuyPriceGold.GetValue((int)Level)/2.5f;
        return Mathf.Max(100, Mathf.RoundToInt(sellPrice*Durability/10)*10);
    }

    public int GetRepairPriceRubies()
    {
        return Mathf.FloorToInt(Config.RepairCostRubies.GetValue((int)Level));
    }

    /// <summary>
    /// Same base price as GetSellPrice but not scaled by durability, rounded with a floor of 100,
    /// e.g. base 400 gives 400, base 60 gives 100.
    /// </summary>
    public int GetRepairPriceGold() {
        var sellPrice = Config.SellPriceGold != null ? Config.SellPriceGold.GetValue((int)Level) : Config.BuyPriceGold.GetValue((int)Level)/2.5f;
        return Mathf.Max(100, Mathf.RoundToInt(sellPrice));
    }

    public int GetBuyPrice()
    {
        // Rounds the buy price down to tens, e.g. 1234.7 becomes 123 tens, so 1230.
        return Mathf.FloorToInt(Config.BuyPriceGold.GetValue((int)Level)/10)*10;
    }
    
    public void IncreaseLevel() {
        Level = (pint)((int)Level+1);
    }

    /// <summary>
    /// Whole seconds until expireDate, negative once it has passed, and 0 for an artifact that
    /// cannot expire.
    /// </summary>
    public int ExpireAfter() {
        if(expireDate!=null) {
            return (int)(expireDate - DateTime.UtcNow)?.TotalSeconds;
        }
        return 0;
    }

    public void Destroy () 
    {
        // Marks the artifact with serial -1 before handing it to
        // ArtifactItemSlots.DestroyArtifact.
        Serial = -1;
        ArtifactItemSlots.DestroyArtifact (this);
    }
    #endregion
    public bool CanRepair (SessionPlayer player) {
        if(!IsOwnedBy(player)) {
            Destroy();
            return false;
        }
        // Repair stays available until durability reaches 0.9999, so a value just under 1 counts
        // as full.
        return Durability < 0.9999f;
    }

    public override string ToString()
    {
        return string.Format("ArtifactKind: {0}, Level: {1}, Serial: {2}, Durability: {3}, ExpireDate: {4}, Slot: {5}", ArtifactKind, Level, Serial, Durability, expireDate, GetWorkingSlot());
    }

    public void DurabilityChecked() {
        LastDurabilityCheck = Time.time;
    }

    /// <summary>
    /// Level 1 hides the label; below the maximum it shows e.g. "3/5", and at the maximum of 5 it
    /// shows "[level]5".
    /// </summary>
    public void SetLevelLabel(UILabel lvlLabel, GameObject lvlLabelgameObject)
    {
        if ((int)this.Level == 1)
        {
            NGUITools.SetActive(lvlLabelgameObject, false);
            return;
        }
        
        NGUITools.SetActive(lvlLabelgameObject, true);
        
        if ((int)this.Level != this.Config.MaxArtifactLevel)
        {
            lvlLabel.text = this.Level + "/" + this.Config.MaxArtifactLevel;
        }
        else
        {
            lvlLabel.text = "[level]" + this.Config.MaxArtifactLevel;
        }
    }

    public void OnEquip() {
        DurabilityChecked();
    }
}
