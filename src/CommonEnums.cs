/*
 * Shared enumerations for game modes, difficulty, multiplayer kinds, defeat and finish outcomes,
 * error severity, gold packs, share image sizes, payment systems and statistics reporting.
 */
using UnityEngine;

/// <summary>
/// Most of these enums start with None, so it is their zero value and a field left unset reads as
/// None.
/// </summary>
public enum GameType {
	None,
    Dev,
	Skirmish,
	Campaign,
    Network,
    AfterNetwork
}

public enum DifficultyLevel {
    None,
	Easy,
    Normal,
    Hard,
	Insane
}

public enum MultiplayerKind {
	None,
	Skirmish,
	Deathmatch,
	Cooperative,
    QuickPlay,
    DuelHuman,
    DuelNature
}

public enum DefeatMode {
    None,
    Resurrect,
    HeroDeath,
    Restart
}

public enum FinishState {
    None,
    Win,
    Disconnected,
	Lose,
}

public enum ErrorKind {
    None,
    Debug,
    Warning,
    Error,
    Fatal
}

public enum GoldPack {
	Pack25,
	Pack50,
	Pack100,
	Pack200,
	Pack500,
	Pack1000
}

public enum ShareImageSize {
	Standart,
	Small
}

public enum DaldeRioPaymentSystem {
	Paypal,
	Xsolla
}


public enum StatisticsFinishState {
	PreLose,
	WinCampaign,
	WinSkirmish,
	LoseCampaign,
	WinOrLoseSkirmish
}

public enum StatisticsKind {
	None,
	Splunk,
	Umeng,
	PHP
}
