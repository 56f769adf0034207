/*
 * Contract for reading, setting and consuming a player's resources and enchants; Consume returns a
 * bool, and AddLocally takes a transaction type and time.
 */
using UnityEngine;
using System;

public interface PlayerWealth {
	int Get(WealthType resourceType);
	void Set(WealthType resourceType, int amount);
	bool HasEnchant(WealthType itemType);
	void GiveEnchant(WealthType itemType);
	bool Consume(WealthType resourceType, int value, TransactionType type);
	DateTime LastHeartIncrease { get; set; }
	void AddLocally(WealthType key, int amount, TransactionType txType, DateTime when);
}
