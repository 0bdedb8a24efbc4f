/*
 * Gives scripts short static names for inventory items and for the player's active item. Each item
 * property passes a fixed name string to PowerQuest.Get.GetInventory on every read. No reference
 * is held here, so results follow whatever the PowerQuest instance has registered at that moment.
 * The Active and Current pair do not look up by name: they read and write ActiveInventory on
 * whatever object GetPlayer returns at call time. Because nothing is stored, the class has no
 * setup step, and its properties can be read in any order.
 */
using UnityEngine;
using PowerTools.Quest;

namespace PowerScript
{
	/// <summary>
	/// Scripts reach items as I.Name. The property name is what they type and the quoted string is
	/// what the lookup uses. Only matching text ties the two together, so a typo in the literal
	/// still compiles.
	/// </summary>
	public static class I
    {
        /// <summary>
        /// Every item property here has the same shape: a getter with no setter. Scripts can fetch
        /// an item through this class but cannot replace one.
        /// </summary>
        static public IInventory Astrolite				{ get { return PowerQuest.Get.GetInventory("Astrolite");				} }
        static public IInventory BaseballBat			{ get { return PowerQuest.Get.GetInventory("BaseballBat");				} }
        static public IInventory BigScissors			{ get { return PowerQuest.Get.GetInventory("BigScissors");				} }
        static public IInventory BillionaireDisguise	{ get { return PowerQuest.Get.GetInventory("BillionaireDisguise");		} }
        static public IInventory BirthdayCake			{ get { return PowerQuest.Get.GetInventory("BirthdayCake");				} }
        static public IInventory Bleach					{ get { return PowerQuest.Get.GetInventory("Bleach");					} }
        static public IInventory BloodBag				{ get { return PowerQuest.Get.GetInventory("BloodBag");					} }
        /// <summary>
        /// Book1, Book2 and Book3 are three separate names and three separate lookups, and nothing
        /// here groups or orders them.
        /// </summary>
        static public IInventory Book1					{ get { return PowerQuest.Get.GetInventory("Book1");					} }
        static public IInventory Book2					{ get { return PowerQuest.Get.GetInventory("Book2");					} }
        static public IInventory Book3					{ get { return PowerQuest.Get.GetInventory("Book3");					} }
        static public IInventory BoxOfDonuts			{ get { return PowerQuest.Get.GetInventory("BoxOfDonuts");				} }
        static public IInventory BrokenTvRemote			{ get { return PowerQuest.Get.GetInventory("BrokenTvRemote");			} }
        static public IInventory CanOfGas				{ get { return PowerQuest.Get.GetInventory("CanOfGas");					} }
        static public IInventory CarltonNote			{ get { return PowerQuest.Get.GetInventory("CarltonNote");				} }
        static public IInventory CdRom					{ get { return PowerQuest.Get.GetInventory("CdRom");					} }
        static public IInventory CharityBox				{ get { return PowerQuest.Get.GetInventory("CharityBox");				} }
        static public IInventory CoffeeThermos			{ get { return PowerQuest.Get.GetInventory("CoffeeThermos");			} }
        static public IInventory Crowbar				{ get { return PowerQuest.Get.GetInventory("Crowbar");					} }
        static public IInventory DiabolicPropaganda		{ get { return PowerQuest.Get.GetInventory("DiabolicPropaganda");		} }
        static public IInventory DiamondRing			{ get { return PowerQuest.Get.GetInventory("DiamondRing");				} }
        static public IInventory GoldenWatch			{ get { return PowerQuest.Get.GetInventory("GoldenWatch");				} }
        static public IInventory JarOfWeed				{ get { return PowerQuest.Get.GetInventory("JarOfWeed");				} }
        static public IInventory Katana					{ get { return PowerQuest.Get.GetInventory("Katana");					} }
        static public IInventory Knife					{ get { return PowerQuest.Get.GetInventory("Knife");					} }
        static public IInventory Laxatives				{ get { return PowerQuest.Get.GetInventory("Laxatives");				} }
        static public IInventory LilysCarKeys			{ get { return PowerQuest.Get.GetInventory("LilysCarKeys");				} }
        static public IInventory LilysDiary				{ get { return PowerQuest.Get.GetInventory("LilysDiary");				} }
        static public IInventory LilysPhoto				{ get { return PowerQuest.Get.GetInventory("LilysPhoto");				} }
        static public IInventory MariansDiary			{ get { return PowerQuest.Get.GetInventory("MariansDiary");				} }
        static public IInventory MoneyBag				{ get { return PowerQuest.Get.GetInventory("MoneyBag");					} }
        static public IInventory MoneyClip				{ get { return PowerQuest.Get.GetInventory("MoneyClip");				} }
        static public IInventory OldBible				{ get { return PowerQuest.Get.GetInventory("OldBible");					} }
        static public IInventory OldDiabolicalBible		{ get { return PowerQuest.Get.GetInventory("OldDiabolicalBible");		} }
        static public IInventory Painkillers			{ get { return PowerQuest.Get.GetInventory("Painkillers");				} }
        static public IInventory PileOfCoins			{ get { return PowerQuest.Get.GetInventory("PileOfCoins");				} }
        static public IInventory PlasticTubeWithFunnel	{ get { return PowerQuest.Get.GetInventory("PlasticTubeWithFunnel");	} }
        static public IInventory PlumberBrosFlyer		{ get { return PowerQuest.Get.GetInventory("PlumberBrosFlyer");			} }
        /// <summary>
        /// QuestJournal also appears in G as a GUI. That one goes through GetGui and this one
        /// through GetInventory, so the same string is used for two different kinds of lookup.
        /// </summary>
        static public IInventory QuestJournal			{ get { return PowerQuest.Get.GetInventory("QuestJournal");				} }
        static public IInventory Screwdriver			{ get { return PowerQuest.Get.GetInventory("Screwdriver");				} }
        static public IInventory SkillBookBribe			{ get { return PowerQuest.Get.GetInventory("SkillBookBribe");			} }
        static public IInventory SkillBookHack			{ get { return PowerQuest.Get.GetInventory("SkillBookHack");			} }
        static public IInventory SkillBookIntimidate	{ get { return PowerQuest.Get.GetInventory("SkillBookIntimidate");		} }
        static public IInventory SkillBookKick			{ get { return PowerQuest.Get.GetInventory("SkillBookKick");			} }
        static public IInventory SkillBookLockpick		{ get { return PowerQuest.Get.GetInventory("SkillBookLockpick");		} }
        static public IInventory SkillBookPersuasion	{ get { return PowerQuest.Get.GetInventory("SkillBookPersuasion");		} }
        static public IInventory SkillBookSeduction		{ get { return PowerQuest.Get.GetInventory("SkillBookSeduction");		} }
        static public IInventory SkillBookSteal			{ get { return PowerQuest.Get.GetInventory("SkillBookSteal");			} }
        static public IInventory SmallKey				{ get { return PowerQuest.Get.GetInventory("SmallKey");					} }
        static public IInventory Stake					{ get { return PowerQuest.Get.GetInventory("Stake");					} }
        static public IInventory Steak					{ get { return PowerQuest.Get.GetInventory("Steak");					} }
        static public IInventory Stethoscope			{ get { return PowerQuest.Get.GetInventory("Stethoscope");				} }
        static public IInventory TinyKey				{ get { return PowerQuest.Get.GetInventory("TinyKey");					} }
        static public IInventory TipJar					{ get { return PowerQuest.Get.GetInventory("TipJar");					} }
        static public IInventory VialOfBlood			{ get { return PowerQuest.Get.GetInventory("VialOfBlood");				} }
        static public IInventory Vodka					{ get { return PowerQuest.Get.GetInventory("Vodka");					} }
        static public IInventory Watch					{ get { return PowerQuest.Get.GetInventory("Watch");					} }
        /// <summary>
        /// Items with an Empty suffix are fetched only by their own strings. This class does not
        /// link CanOfGasEmpty to CanOfGas, or any Empty entry to its counterpart.
        /// </summary>
        static public IInventory CanOfGasEmpty			{ get { return PowerQuest.Get.GetInventory("CanOfGasEmpty");			} }
        static public IInventory CoffeeThermosEmpty		{ get { return PowerQuest.Get.GetInventory("CoffeeThermosEmpty");		} }
        static public IInventory PainkillersEmpty		{ get { return PowerQuest.Get.GetInventory("PainkillersEmpty");			} }
        static public IInventory BucketOfYellowPaint	{ get { return PowerQuest.Get.GetInventory("BucketOfYellowPaint");		} }
        static public IInventory TvRemote				{ get { return PowerQuest.Get.GetInventory("TvRemote");					} }
        static public IInventory IntoxicatedBirthdayCake		{ get { return PowerQuest.Get.GetInventory("IntoxicatedBirthdayCake");		} }
        /// <summary>
        /// Hints likewise shares its name string with G.Hints, which fetches through GetGui
        /// instead.
        /// </summary>
        static public IInventory Hints					{ get { return PowerQuest.Get.GetInventory("Hints");					} }
        static public IInventory Feedback				{ get { return PowerQuest.Get.GetInventory("Feedback");					} }
        static public IInventory RedHerring				{ get { return PowerQuest.Get.GetInventory("RedHerring");				} }
        static public IInventory SurferMagazine			{ get { return PowerQuest.Get.GetInventory("SurferMagazine");			} }
        static public IInventory RpgMagazine			{ get { return PowerQuest.Get.GetInventory("RpgMagazine");				} }
        static public IInventory HeavyMetalMagazine		{ get { return PowerQuest.Get.GetInventory("HeavyMetalMagazine");		} }
        static public IInventory VideoGameMagazine		{ get { return PowerQuest.Get.GetInventory("VideoGameMagazine");		} }
        static public IInventory BdsmMagazine			{ get { return PowerQuest.Get.GetInventory("BdsmMagazine");				} }
        static public IInventory Wrench					{ get { return PowerQuest.Get.GetInventory("Wrench");					} }
        /// <summary>
        /// The Skill entries use strings distinct from the SkillBook entries above, such as
        /// SkillBribe versus SkillBookBribe, so each such pair means two separate lookups.
        /// </summary>
        static public IInventory SkillBribe				{ get { return PowerQuest.Get.GetInventory("SkillBribe");				} }
        static public IInventory SkillHack				{ get { return PowerQuest.Get.GetInventory("SkillHack");				} }
        static public IInventory SkillKick				{ get { return PowerQuest.Get.GetInventory("SkillKick");				} }
        static public IInventory SkillLockpick			{ get { return PowerQuest.Get.GetInventory("SkillLockpick");			} }
        static public IInventory SkillSteal				{ get { return PowerQuest.Get.GetInventory("SkillSteal");				} }
        static public IInventory Shovel					{ get { return PowerQuest.Get.GetInventory("Shovel");					} }
        static public IInventory SurferKeys				{ get { return PowerQuest.Get.GetInventory("SurferKeys");				} }
        static public IInventory DirtyKarateBelt		{ get { return PowerQuest.Get.GetInventory("DirtyKarateBelt");			} }
        static public IInventory WashingDetergent		{ get { return PowerQuest.Get.GetInventory("WashingDetergent");			} }
        static public IInventory Toolbox				{ get { return PowerQuest.Get.GetInventory("Toolbox");					} }
        static public IInventory ToolboxKey				{ get { return PowerQuest.Get.GetInventory("ToolboxKey");				} }
        static public IInventory KarateBelt				{ get { return PowerQuest.Get.GetInventory("KarateBelt");				} }
        static public IInventory LightYogurt			{ get { return PowerQuest.Get.GetInventory("LightYogurt");				} }
        static public IInventory Dildo					{ get { return PowerQuest.Get.GetInventory("Dildo");					} }
        static public IInventory Battery				{ get { return PowerQuest.Get.GetInventory("Battery");					} }
        static public IInventory HairDryer				{ get { return PowerQuest.Get.GetInventory("HairDryer");				} }
        static public IInventory BrokenHairDryer		{ get { return PowerQuest.Get.GetInventory("BrokenHairDryer");			} }
        static public IInventory LightLabel				{ get { return PowerQuest.Get.GetInventory("LightLabel");				} }
        /// <summary>
        /// BoxOfDonutsLight and BoxOfDonuts are fetched under distinct strings; a shared prefix
        /// does not make one derive from the other here.
        /// </summary>
        static public IInventory BoxOfDonutsLight		{ get { return PowerQuest.Get.GetInventory("BoxOfDonutsLight");			} }
        /// <summary>
        /// Funnel and PlasticTube are looked up apart from PlasticTubeWithFunnel, and no code in
        /// this class combines or splits them.
        /// </summary>
        static public IInventory Funnel					{ get { return PowerQuest.Get.GetInventory("Funnel");					} }
        static public IInventory PlasticTube			{ get { return PowerQuest.Get.GetInventory("PlasticTube");				} }
        static public IInventory TopHat					{ get { return PowerQuest.Get.GetInventory("TopHat");					} }
        static public IInventory IncognitoGlasses		{ get { return PowerQuest.Get.GetInventory("IncognitoGlasses");			} }
        static public IInventory Hammer					{ get { return PowerQuest.Get.GetInventory("Hammer");					} }
        static public IInventory PiggyBank				{ get { return PowerQuest.Get.GetInventory("PiggyBank");				} }
        static public IInventory SaveLoad				{ get { return PowerQuest.Get.GetInventory("SaveLoad");					} }
        static public IInventory SatanicPosters			{ get { return PowerQuest.Get.GetInventory("SatanicPosters");			} }
        static public IInventory Broom					{ get { return PowerQuest.Get.GetInventory("Broom");					} }
        static public IInventory Glue					{ get { return PowerQuest.Get.GetInventory("Glue");						} }
        /// <summary>
        /// StickyBroom is its own entry, separate from Broom and Glue; combining items is not
        /// handled in this class.
        /// </summary>
        static public IInventory StickyBroom			{ get { return PowerQuest.Get.GetInventory("StickyBroom");				} }

        /// <summary>
        /// Active reads and writes ActiveInventory on whatever GetPlayer returns at the moment of
        /// the call. If the player object changes between calls, the value seen changes with it.
        /// </summary>
        static public IInventory Active					
		{ 
			// GetPlayer is called anew on each read rather than cached, which is what ties the
			// result to the current player.
			get { return PowerQuest.Get.GetPlayer().ActiveInventory; }
			// Assigning null passes null straight through to ActiveInventory; how that is treated
			// is up to the player object, not this property.
			set { PowerQuest.Get.GetPlayer().ActiveInventory = value; }
		}
		/// <summary>
		/// Current has the same getter and setter bodies as Active, so a value written through one
		/// is what the other reads back. Either name can be used.
		/// </summary>
		static public IInventory Current
		{ 
			// Like Active, this goes through GetPlayer on every call, so reading and writing here
			// affect the same player as Active at that moment.
			get { return PowerQuest.Get.GetPlayer().ActiveInventory; }
			set { PowerQuest.Get.GetPlayer().ActiveInventory = value; }
		}
    }
}
