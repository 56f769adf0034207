/// <summary>
/// Abstract bonus with an id and a type; subclasses supply the reward, optionally per day, and the
/// processing.
/// </summary>
public abstract class Bonus
{
    public string bonusId;
    public BonusType bonusType;

    public abstract Reward GetReward();
    public abstract Reward GetReward(int day);
    public abstract void Process(IntegrationService integrationService, BonusHistoryHolder historyHolder);
}
