/*
 * Selects, once per run, a partner and a publisher for the game and keeps the feature flags, price
 * tables and asset bundle hosts that belong to them. The static constructor reads the partner kind
 * from PlayerPrefs and the publisher kind from the "pub" web argument. It looks each kind up in
 * its table and stores the results in CurrentPartnerConfig and CurrentPublisherConfig.
 * GetAssetBundlePath then reads only CurrentPublisherConfig to turn a pack and file name into a
 * download path. Publisher host strings are assembled from the page's absolute URL and
 * GlobalSetup.AssetBundleVersion at the moment the Publishers table is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All state is static and is set up by the type initializer. If anything throws there, such as a
/// duplicate key in Partners, a failed lookup or an exception from the URL helpers, the first use
/// of any member raises a TypeInitializationException, and the type stays unusable for the rest of
/// the run. The collection initializers call Dictionary.Add, so listing the same partner kind twice
/// throws at this point rather than overwriting the earlier entry.
/// </summary>
public static class PartnerSetup
{
	/// <summary>
	/// Holds one entry per partner kind with its flags and prices. As a field initializer it is
	/// fully built before the static constructor indexes it with Partner. GetPartnerKind only
	/// returns kinds present here, and its fallback is PlaystoreAndroid, so that entry must stay.
	/// The nested "Prices = { ... }" form adds to the collection the new PartnerConfig already
	/// holds instead of creating one, so PartnerConfig has to create Prices itself. The same
	/// eight-item list, premium_account at 4.99 up to purchase_4000_rubies at 79.99, is repeated in
	/// Xsolla, Fb, FbAndroid, YandexAppstore, Appstore, FBAppstore, PlaystoreiOS, OkAndroid, FbApp,
	/// YouWeb, YouWebStan and YouWebMC, so a change must go into each copy.
	/// </summary>
	internal static readonly Dictionary<PartnerKind, PartnerConfig> Partners = new Dictionary<PartnerKind, PartnerConfig>
	{
		{
			PartnerKind.None,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				IsFriendsSupported = true
			}
		},
		{
			PartnerKind.Xsolla,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				IsFriendsSupported = true,
				CanShare = true,
				CanLoginWithFb = true,
				PartnerShareIcon = "unity",
				PartnerCurrencyIcon = "unity",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.Fb,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				CanLoginWithFb = true,
				CanShare = true,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "xsolla",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.FbAndroid,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				CanShare = true,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "xsolla",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.EasyPay,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				CanShare = true,
				PartnerShareIcon = "inbox",
				PartnerCurrencyIcon = "inbox",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(2.83f, 0, 0, 2.83f, 0)
					},
					{
						ItemType.purchase_30_rubies,
						new ItemPrice(0.37f, 25, 0, 0.37f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(0.67f, 50, 5, 0.67f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(1.41f, 100, 20, 1.41f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(2.83f, 200, 60, 2.83f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(7.11f, 500, 200, 7.11f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(14.22f, 1000, 500, 14.22f, 0)
					}
				}
			}
		},
		{
			PartnerKind.FbWeb,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				CanLoginWithFb = true,
				CanShare = true,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies_appstore,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies_appstore,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies_appstore,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies_appstore,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies_appstore,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies_appstore,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies_appstore,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.Ok,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = false,
				MultiplayerDisabled = false,
				IsFriendsSupported = true,
				CanShare = true,
				PartnerShareIcon = "odnoklassniki",
				PartnerCurrencyIcon = "odnoklassniki",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(199f, 0, 0, 6.63f, 0)
					},
					{
						ItemType.purchase_30_rubies,
						new ItemPrice(30f, 30, 0, 1f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(50f, 50, 5, 1.66f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(100f, 100, 20, 3.33f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(200f, 200, 60, 6.66f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(500f, 500, 200, 16.66f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(1000f, 1000, 500, 33.33f, 0)
					}
				}
			}
		},
		{
			PartnerKind.Vk,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ShareImageSize = ShareImageSize.Standart,
				IsFriendsSupported = true,
				CanShare = true,
				PartnerShareIcon = "vkontakte",
				PartnerCurrencyIcon = "vkontakte",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(19f, 0, 0, 4.43f, 0)
					},
					{
						ItemType.purchase_30_rubies,
						new ItemPrice(3f, 30, 0, 0.7f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(5f, 50, 5, 1.16f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(10f, 100, 20, 2.32f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(20f, 200, 60, 4.64f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(50f, 500, 200, 11.6f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(100f, 1000, 500, 23.2f, 0)
					}
				}
			}
		},
		{
			PartnerKind.Draugiem,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				IsFriendsSupported = true,
				CanShare = true,
				PartnerShareIcon = "draugiem",
				PartnerCurrencyIcon = "draugiemcoin",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(2f, 0, 0, 4f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.39f, 30, 0, 0.72f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(0.75f, 50, 5, 1.5f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(1.5f, 100, 20, 3f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(3f, 200, 60, 6f, 0)
					}
				}
			}
		},
		{
			PartnerKind.Kongregate,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				IsFriendsSupported = true,
				CanShare = true,
				PartnerShareIcon = "kongregate",
				PartnerCurrencyIcon = "kongregate",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(50f, 0, 0, 5f, 0)
					},
					{
						ItemType.purchase_30_rubies,
						new ItemPrice(30f, 30, 0, 3f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(50f, 50, 5, 5f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(100f, 100, 20, 10f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(200f, 200, 60, 20f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(500f, 500, 200, 50f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(1000f, 1000, 500, 100f, 0)
					}
				}
			}
		},
		{
			PartnerKind.YandexAppstore,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.VkApp,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = true,
				ChatDisabled = true,
				RealMoneyPurchaseDisabled = true,
				AuthDisabled = true,
				Prices = 
				{
					{
						ItemType.purchase_30_rubies,
						new ItemPrice(60000f, 25, 0, 0f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(100000f, 50, 5, 0f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(200000f, 100, 20, 0f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(400000f, 200, 60, 0f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(1000000f, 500, 200, 0f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(2000000f, 1000, 500, 0f, 0)
					}
				}
			}
		},
		{
			PartnerKind.Appstore,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.FBAppstore,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.FacebookAppstore,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				IsFriendsSupported = false,
				CanShare = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(20f, 0, 0, 3.2f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(5f, 25, 0, 0.8f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(10f, 50, 5, 1.6f, 0)
					},
					{
						ItemType.purchase_350_rubies,
						new ItemPrice(50f, 250, 100, 8f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(100f, 500, 200, 16f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(200f, 1000, 500, 32f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(500f, 2500, 1500, 80f, 0)
					}
				}
			}
		},
		{
			PartnerKind.MaingameWeb,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				IsFriendsSupported = true,
				CanShare = false,
				CanLoginWithFb = false,
				CanLoginWithOk = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(25f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies_appstore,
						new ItemPrice(6f, 30, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies_appstore,
						new ItemPrice(12f, 60, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies_appstore,
						new ItemPrice(25f, 125, 25, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies_appstore,
						new ItemPrice(50f, 250, 100, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies_appstore,
						new ItemPrice(128f, 640, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies_appstore,
						new ItemPrice(258f, 1290, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies_appstore,
						new ItemPrice(518f, 2590, 1500, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.MaingameiOS,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				IsFriendsSupported = true,
				CanShare = false,
				CanLoginWithFb = false,
				CanLoginWithOk = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(25f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies_appstore,
						new ItemPrice(6f, 30, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies_appstore,
						new ItemPrice(12f, 60, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies_appstore,
						new ItemPrice(25f, 125, 25, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies_appstore,
						new ItemPrice(50f, 250, 100, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies_appstore,
						new ItemPrice(128f, 640, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies_appstore,
						new ItemPrice(258f, 1290, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies_appstore,
						new ItemPrice(518f, 2590, 1500, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.MailRu,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				IsFriendsSupported = true,
				CanShare = true,
				PartnerShareIcon = "mailru",
				PartnerCurrencyIcon = "mailrucoins",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(199f, 0, 0, 6.63f, 0)
					},
					{
						ItemType.purchase_30_rubies,
						new ItemPrice(30f, 30, 0, 1f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(50f, 50, 5, 1.66f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(100f, 100, 20, 3.33f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(200f, 200, 60, 6.66f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(500f, 500, 200, 16.66f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(1000f, 1000, 500, 33.33f, 0)
					}
				}
			}
		},
		{
			PartnerKind.PlaystoreiOS,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.PlaystoreAndroid,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				CanLoginWithFb = true,
				CanLoginWithOk = true,
				CanShare = true,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "googlewallet",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies_playstore,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies_playstore,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies_playstore,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies_playstore,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies_playstore,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies_playstore,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies_playstore,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.OkAndroid,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				IsFriendsSupported = true,
				CanShare = true,
				PartnerShareIcon = "odnoklassniki",
				PartnerCurrencyIcon = "odnoklassniki",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.FbApp,
			new PartnerConfig
			{
				ChatDisabled = false,
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				CanLoginWithFb = false,
				CanShare = true,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "xsolla",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.WeChat,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				CanShare = true
			}
		},
		{
			PartnerKind.Stripe,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				CanLoginWithFb = false,
				CanLoginWithOk = false,
				CanShare = true,
				GiftCardEnabled = true,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(20f, 0, 0, 3.2f, 1)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(5f, 25, 0, 0.8f, 2)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(10f, 50, 5, 1.6f, 3)
					},
					{
						ItemType.purchase_350_rubies,
						new ItemPrice(50f, 250, 100, 8f, 4)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(100f, 500, 200, 16f, 5)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(200f, 1000, 500, 32f, 6)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(500f, 2500, 1500, 80f, 7)
					}
				}
			}
		},
		{
			PartnerKind.YouWeb,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "facebook",
				CanShare = true,
				AutoShare = true,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.YouWebStan,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "facebook",
				CanShare = true,
				AutoShare = true,
				CanLoginWithFb = false,
				CanLoginWithOk = false,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		},
		{
			PartnerKind.StripeWeb,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				CanShare = true,
				GiftCardEnabled = true,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(20f, 0, 0, 3.2f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(5f, 25, 0, 0.8f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(10f, 50, 5, 1.6f, 0)
					},
					{
						ItemType.purchase_350_rubies,
						new ItemPrice(50f, 250, 100, 8f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(100f, 500, 200, 16f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(200f, 1000, 500, 32f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(500f, 2500, 1500, 80f, 0)
					}
				}
			}
		},
		{
			PartnerKind.StripeiOS,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				CanShare = true,
				GiftCardEnabled = true,
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(20f, 0, 0, 3.2f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(5f, 25, 0, 0.8f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(10f, 50, 5, 1.6f, 0)
					},
					{
						ItemType.purchase_350_rubies,
						new ItemPrice(50f, 250, 100, 8f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(100f, 500, 200, 16f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(200f, 1000, 500, 32f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(500f, 2500, 1500, 80f, 0)
					}
				}
			}
		},
		{
			PartnerKind.MiniPlayerWeb,
			new PartnerConfig
			{
				ProfilesEnabled = false,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				IsFriendsSupported = true,
				CanShare = false,
				AutoShare = true,
				PartnerShareIcon = "miniplay",
				PartnerCurrencyIcon = "minicoin",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(500f, 0, 0, 5f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(125f, 25, 0, 1.25f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(250f, 50, 5, 2.5f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(500f, 100, 20, 5f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(1000f, 200, 60, 10f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(2500f, 500, 200, 25f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(5000f, 1000, 500, 50f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(10000f, 2000, 2000, 100f, 0)
					}
				}
			}
		},
		{
			PartnerKind.YouWebMC,
			new PartnerConfig
			{
				ProfilesEnabled = true,
				KeyOptionsEnabled = true,
				FullMultiplayer = true,
				MultiplayerDisabled = false,
				ChatDisabled = false,
				CanShare = true,
				PartnerShareIcon = "facebook",
				PartnerCurrencyIcon = "xsolla",
				Prices = 
				{
					{
						ItemType.premium_account,
						new ItemPrice(4.99f, 0, 0, 4.99f, 0)
					},
					{
						ItemType.purchase_25_rubies,
						new ItemPrice(0.99f, 25, 0, 0.99f, 0)
					},
					{
						ItemType.purchase_55_rubies,
						new ItemPrice(1.99f, 50, 5, 1.99f, 0)
					},
					{
						ItemType.purchase_120_rubies,
						new ItemPrice(3.99f, 100, 20, 3.99f, 0)
					},
					{
						ItemType.purchase_260_rubies,
						new ItemPrice(7.99f, 200, 60, 7.99f, 0)
					},
					{
						ItemType.purchase_700_rubies,
						new ItemPrice(19.99f, 500, 200, 19.99f, 0)
					},
					{
						ItemType.purchase_1500_rubies,
						new ItemPrice(39.99f, 1000, 500, 39.99f, 0)
					},
					{
						ItemType.purchase_4000_rubies,
						new ItemPrice(79.99f, 2000, 2000, 79.99f, 0)
					}
				}
			}
		}
	};


	/// <summary>
	/// Set once in the static constructor from the "pub" web argument. The field is public and
	/// writable, but CurrentPublisherConfig is looked up only there, so assigning a new kind later
	/// leaves the stored config unchanged.
	/// </summary>
	public static PublisherKind Publisher;
	/// <summary>
	/// Set once in the static constructor from PlayerPrefs, independently of Publisher. Reassigning
	/// it later does not refresh CurrentPartnerConfig.
	/// </summary>
	public static PartnerKind Partner;

	/// <summary>
	/// Holds the Partners entry for Partner. The ItemPrice arguments follow visible patterns across
	/// the tables. The fifth argument is 0 everywhere except Stripe, where it runs 1 to 7 down the
	/// list; StripeWeb and StripeiOS otherwise repeat Stripe's prices. In Xsolla the first and
	/// fourth arguments match, and the second and third add up to the number in the item name (50 +
	/// 5 for purchase_55_rubies, 2000 + 2000 for purchase_4000_rubies). In Ok and MailRu the first
	/// and fourth differ (199 against 6.63 for premium_account). In MaingameWeb the second and
	/// third give 60 + 5 for purchase_55_rubies_appstore.
	/// </summary>
	internal static PartnerConfig CurrentPartnerConfig;

	/// <summary>
	/// Filled from a single read of the Publishers getter in the static constructor. Its host
	/// strings therefore carry the protocol, page folder and bundle version as they were at that
	/// moment. GetAssetBundlePath reads nothing else.
	/// </summary>
	internal static PublisherConfig CurrentPublisherConfig;
	/// <summary>
	/// This is a property, not a field. Each read builds a new dictionary and calls GetProtocol and
	/// GetAbsolutePath again, so repeated reads allocate and reflect whatever
	/// Application.absoluteURL is at that time. The static constructor reads it once.
	/// </summary>
	internal static Dictionary<PublisherKind, PublisherConfig> Publishers
	{
		// Every entry here assigns only FastAssetBundleServers. For these publishers,
		// GetAssetBundlePath reaches the override and slow-server branches only if PublisherConfig
		// supplies those members some other way.
		get
		{
			// The host strings take three forms. Kongregate, Eva and EvaVk use GetProtocol plus a
			// fixed host and folder. Fog and FogStan use only the version folder, with no scheme
			// or host. Y8, Miniplay and Toomk use the page's own folder from GetAbsolutePath. Each
			// string ends in a slash. For example, with a version of 7, the Eva entry becomes the
			// chosen scheme, its fixed host and content folder, then "7/".
			return new Dictionary<PublisherKind, PublisherConfig>
			{
				{
					PublisherKind.Kongregate,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GetProtocol() + "content.studio.example/steamdefense/bundles/" + GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.Eva,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GetProtocol() + "static1.publisher.example/content/" + GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.EvaVk,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GetProtocol() + "static1.publisher.example/content/" + GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.Fog,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.FogStan,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.Y8,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GetAbsolutePath() + GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.Miniplay,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GetAbsolutePath() + GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				},
				{
					PublisherKind.Toomk,
					new PublisherConfig
					{
						FastAssetBundleServers = new AssetBundleServers
						{
							{
								GetAbsolutePath() + GlobalSetup.AssetBundleVersion + "/",
								1
							}
						}
					}
				}
			};
		}
	}


	/// <summary>
	/// Runs once, after the Partners field initializer and before any member is used. Both lookups
	/// below use the indexer, which throws KeyNotFoundException for an absent key. Each Get...Kind
	/// method returns only kinds that have entries in the matching table, so the lookups succeed as
	/// long as the two stay in step.
	/// </summary>
	static PartnerSetup()
	{
		// The publisher is resolved before the partner. Neither choice depends on the other.
		Publisher = GetPublisherKind();
		Partner = GetPartnerKind();
		// Writes both chosen kinds to Unity's log once at startup. This shows which tables a run
		// used.
		Debug.Log("Partner = " + Partner);
		Debug.Log("Publisher = " + Publisher);
		// Code that reads a price has to allow for items an entry does not have. None and WeChat
		// set no prices. VkApp has no premium_account and a fourth argument of 0 throughout.
		// Draugiem lists five items. EasyPay, Ok, Vk, Kongregate and MailRu stop before the 4000
		// pack. FbWeb and the two Maingame entries use the _appstore item types, and
		// PlaystoreAndroid uses the _playstore ones.
		CurrentPartnerConfig = Partners[Partner];
		// This is the only read of Publishers in the file, so the host strings are fixed from here
		// on, even if the page URL later changes.
		CurrentPublisherConfig = Publishers[Publisher];
	}

	/// <summary>
	/// Turns a pack and a file name into a path. It tries four sources in order and returns the
	/// first that applies. A fast request uses the per-pack fast override; a slow request uses the
	/// per-pack slow override, then the slow server set. Finally, it falls back to the fast server
	/// set. The override maps and the slow servers are null-checked before use.
	/// FastAssetBundleServers is not, so it must be set for every publisher.
	/// </summary>
	internal static string GetAssetBundlePath(Pack pack, bool useFast, string file)
	{
		// Shared out variable for both TryGetValue calls. It is only read right after the call
		// that filled it.
		AssetBundleServers value;
		// The && chain short-circuits, so TryGetValue is never called on a null override map. A
		// pack missing from the map drops through to the next step.
		if (useFast && CurrentPublisherConfig.OverrideHostingFast != null && CurrentPublisherConfig.OverrideHostingFast.TryGetValue(pack, out value))
		{
			return value.GetPath(file);
		}
		// A slow request never uses the fast override map, even when that map has an entry for the
		// pack.
		if (!useFast && CurrentPublisherConfig.OverrideHostingSlow != null && CurrentPublisherConfig.OverrideHostingSlow.TryGetValue(pack, out value))
		{
			return value.GetPath(file);
		}
		// Example: with useFast false, no slow override for the pack and SlowAssetBundleServers
		// null, this step is skipped and the fast servers below serve the request.
		if (!useFast && CurrentPublisherConfig.SlowAssetBundleServers != null)
		{
			return CurrentPublisherConfig.SlowAssetBundleServers.GetPath(file);
		}
		// Reached by every fast request without a pack override, and by every slow request that
		// has neither a slow override nor slow servers.
		return CurrentPublisherConfig.FastAssetBundleServers.GetPath(file);
	}

	private static string GetProtocol()
	{
		string result = "http://";
		string absoluteURL = Application.absoluteURL;
		if (!string.IsNullOrEmpty(absoluteURL) && absoluteURL.Length >= 5 && absoluteURL.Substring(0, 5) == "https")
		{
			result = "https://";
		}
		return result;
	}

	private static string GetAbsolutePath()
	{
		string absoluteURL = Application.absoluteURL;
		// Split keeps empty pieces, and the empty piece between the two slashes is what restores
		// the "//" after the scheme.
		string[] pieces = absoluteURL.Split('/');
		string path = string.Empty;
		// Stopping at Length - 1 drops only the final piece.
		for (int i = 0; i < pieces.Length - 1; i++)
		{
			// Adding '/' after every kept piece, rather than between pieces, leaves the result
			// ending in '/', so the version folder can be appended directly.
			path = path + pieces[i] + "/";
		}
		return path;
	}

	/// <summary>
	/// Maps the "pub" web argument to a publisher by exact, case-sensitive match. "eva", "evaVk",
	/// "fog", "minij" and "toomk" select Eva, EvaVk, Fog, Miniplay and Toomk. Any other value
	/// Utils.GetWebArgument returns gives Kongregate.
	/// </summary>
	private static PublisherKind GetPublisherKind()
	{
		// Each branch of the chained conditional calls Utils.GetWebArgument again, so an unmatched
		// value is fetched five times. A new publisher needs its test placed before the final
		// Kongregate default and an entry in Publishers, or the static constructor's lookup
		// throws.
		return (Utils.GetWebArgument("pub") == "eva") ? PublisherKind.Eva : ((Utils.GetWebArgument("pub") == "evaVk") ? PublisherKind.EvaVk : ((Utils.GetWebArgument("pub") == "fog") ? PublisherKind.Fog : ((Utils.GetWebArgument("pub") == "minij") ? PublisherKind.Miniplay : ((Utils.GetWebArgument("pub") == "toomk") ? PublisherKind.Toomk : PublisherKind.Kongregate))));
	}

	/// <summary>
	/// The partner that the build is made for: here the setting "partner" (a kind of Partners),
	/// PlaystoreAndroid where it names none; it does not follow the "pub" value. Partner and
	/// Publisher are chosen independently of each other.
	/// </summary>
	private static PartnerKind GetPartnerKind()
	{
		// Reads the "partner" key from PlayerPrefs, so the choice is stored outside the build and
		// persists across runs.
		PartnerKind partner;
		// Enum.TryParse also accepts numeric strings and succeeds for numbers that name no defined
		// kind. ContainsKey rejects those, as well as defined kinds that have no entry in
		// Partners, so the static constructor's lookup always finds one. Parsing is case sensitive
		// here, so "vk" falls back to PlaystoreAndroid rather than selecting Vk.
		return Enum.TryParse(PlayerPrefs.GetString("partner"), out partner) && Partners.ContainsKey(partner) ? partner : PartnerKind.PlaystoreAndroid;
	}
}
