/*
 * Turns the player's server JSON into game state. LoadPlayerServerData reads the string held by
 * CurrentData and copies the user ID, ad settings and daily reward into CurrentData and static
 * Game fields. It then fills TempData for India and then Pakistan with unlocked levels and store
 * inventory, passes each to PlayerDataComparator, and saves CurrentData through PPSerialization.
 * Owned guns, helmets and uniforms are matched by key against catalogs that StoreJsonParsor builds
 * once from JSON resources on first access. Matches are gathered in scratch dictionaries, copied
 * into the target's dictionaries and cleared before the next load.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class ServerDataParser {
	/// <summary>
	/// Created on the first getInstance call and reused afterwards, so the comparator and the
	/// scratch dictionaries below live for the whole run.
	/// </summary>
	private static ServerDataParser obj;
	private PlayerDataComparator comparater;
	private PPSerialization serialization;
	
	/// <summary>
	/// Scratch lists filled while walking the gun array: this one gets only guns marked active,
	/// while listOfEquipedGuns gets every gun found in the catalog. Both are copied into TempData
	/// and cleared in LoadGunsData, so they are empty between loads.
	/// </summary>
	private Dictionary<string, GunStore> panelGunList = new Dictionary<string, GunStore> ();
	private Dictionary<string, GunStore> listOfEquipedGuns = new Dictionary<string, GunStore> ();
	/// <summary>
	/// Helmet and uniform counterparts of listOfEquipedGuns; each is emptied right after its
	/// contents are copied into the Data object.
	/// </summary>
	private Dictionary<string,ArmourScript> listOfEquipedHelmets = new Dictionary<string, ArmourScript> ();
	private Dictionary<string, UniformScript> listOfEquipedUniforms = new Dictionary<string, UniformScript> ();
	private ServerDataParser ()
	{
			comparater = new PlayerDataComparator ();
			serialization = PPSerialization.GetInstance ();
	}
	
	public static ServerDataParser getInstance ()
	{
			if (obj == null) {
					obj = new ServerDataParser ();
			}
		
			return obj;
	}
	
	string ParsJson (string fileName)
	{
			TextAsset asset = Resources.Load ("JSONFile/PlayerData/PlayerServerData") as TextAsset;
			return asset.text;
	}
	
	/// <summary>
	/// Expects CurrentData.PlayerDataJSONFile to already hold the server JSON. The user ID is set
	/// before LoadPlayerGamePlayData, which ends by saving CurrentData, so the ID is part of that
	/// save.
	/// </summary>
	public void LoadPlayerServerData ()
	{
		
		CurrentData currentData = CurrentData.GetInstance ();
		JSONNode node = JSON.Parse (currentData.PlayerDataJSONFile);
		currentData.PlayerUserID =  (string)node ["user_id"];
		LoadAdData (node ["ad_data"]);
		LoadDailyReward (node ["daily_reward"]);
		LoadPlayerGamePlayData (node ["json_data"]);
	}
	
	/// <summary>
	/// Overwrites five static Game fields; with SimpleJSON, a missing key reads as false or 0
	/// through AsBool and AsInt.
	/// </summary>
	private void LoadAdData (JSONNode node)
	{
		Game.AD_ID = (string)node ["id"];
		Game.UNITY_AD_ID = (string)node ["vad"];
		Game.GET_FREE_VIDEO_ADD_ID = (string)node ["gfad"];
		Game.AD_STATUS = node ["status"].AsBool;
		Game.AD_COUNT = node ["vcount"].AsInt;
	}
	private void LoadDailyReward (JSONNode node)
	{
			Game.IS_TIME_TO_SHOW_REWARD_SCREEN = node ["status"].AsBool;
			Game.REWARD_TYPE = GetRewardType (node ["type"].AsInt);
			Game.REWARD_QUANTITY = node ["quantity"].AsInt;
	}
	private void Auth (JSONNode node)
	{
		Game.AUTH_VALIDATION = node["auth_token_status"].AsBool;
	}
	/// <summary>
	/// Codes 0 to 5 map in order from GRENADE to COIN. Any other code, such as 9 or -1, also yields
	/// GRENADE, so an unknown type cannot be told apart from code 0.
	/// </summary>
	private TypeOfReward GetRewardType (int type)
	{
			switch (type) {
			case 0:
					return TypeOfReward.GRENADE;
			case 1:
					return TypeOfReward.BAZOOKA;
			case 2:
					return TypeOfReward.AIR_STRIKE;
			case 3:
					return TypeOfReward.SHILED;
			case 4:
					return TypeOfReward.MEDICAL_KIT;
			case 5:
					return TypeOfReward.COIN;
			default:
					return TypeOfReward.GRENADE;
			}
	}
	/// <summary>
	/// Copies the India flag and six counters straight from the node into tempData, with no checks
	/// beyond the AsInt and AsBool conversions.
	/// </summary>
	private void LoadAchivements (JSONNode node, TempLeaderboardData tempData)
	{
			bool status = node ["is_selected_country_india"].AsBool;
			int mediKitValue = node ["use_medicalkit"].AsInt;
			int shiledValue = node ["use_shield"].AsInt;
			int medalValue = node ["earn_medal"].AsInt;
			int dollorValue = node ["earn_dollar"].AsInt;
			int coinValue = node ["earn_coin"].AsInt;
			int headShotValue = node ["headshot"].AsInt;

	
			tempData.SelectCountryIndia = status;
			tempData.UsedMiedicalKit = mediKitValue;
			tempData.UsedShields = shiledValue;
			tempData.EarnMedals = medalValue;
			tempData.EarnDollors = dollorValue;
			tempData.EarnCoins = coinValue;
			tempData.HeadShots = headShotValue;
	}
	/// <summary>
	/// Server ranks 1, 2 and 3 become LUITENENT, COMMANDO and MAJOR; rank 0, a missing key or any
	/// other value also becomes LUITENENT.
	/// </summary>
	private void LoadPost (JSONNode node, TempLeaderboardData tempData)
	{
			int rank = node ["rank"].AsInt;
			TypeOfPost post = TypeOfPost.LUITENENT;
			switch (rank) {
			case 1:
					post = TypeOfPost.LUITENENT;
					break;
			case 2:
					post = TypeOfPost.COMMANDO;
					break;
			case 3:
					post = TypeOfPost.MAJOR;
					break;
			default:
					post = TypeOfPost.LUITENENT;
					break;
			}
		
			tempData.Post = post;
	
	}
	private void LoadEnemyKilledByAntiTank (JSONNode node, TempLeaderboardData tempData)
	{
			int grenade = node ["grenade_kill"].AsInt;
			int bazooka = node ["bazooka_kill"].AsInt;
			int airStrik = node ["airstrike_kill"].AsInt;
			int stone = node ["stone_kill"].AsInt;

			tempData.GrenadeKill = grenade;
			tempData.BazookaKill = bazooka;
			tempData.AirStrikeKill = airStrik;
			tempData.StoneKill = stone;

	}
	/// <summary>
	/// Copies the seven kill counters; JSON keys and tempData properties are paired by hand, e.g.
	/// no_of_havildar_killed goes to KilledHavialdar.
	/// </summary>
	private void LoadEnemyKilled (JSONNode node, TempLeaderboardData tempData)
	{
			int tanks = node ["no_of_enemies_tank_destroyed"].AsInt;
			int enemies = node ["no_of_enemies_killed"].AsInt;
			int snippers = node ["no_of_enemies_killed_by_sniper"].AsInt;
			int baseGun = node ["no_of_enemies_killed_by_base_gun"].AsInt;
			int naik = node ["no_of_naik_killed"].AsInt;
			int havaldar = node ["no_of_havildar_killed"].AsInt;
			int commando = node ["no_of_commando_killed"].AsInt;
		
			tempData.DestroyedTanks = tanks;
			tempData.KilledEnemies = enemies;
			tempData.KilledNaik = naik;
			tempData.KilledHavialdar = havaldar;
			tempData.KilledCommando = commando;
			tempData.EnemiesKilledBuySnipper = snippers;
			tempData.EnemiesKilledBuyBaseGun = baseGun;
	}
	/// <summary>
	/// Returns one flag per JSON element, so an empty array gives an empty result; compare
	/// AchivedBatches, which always returns three.
	/// </summary>
	private bool[] GetArray (JSONArray array)
	{
			bool[] arr = new bool[array.Count];
			for (int i = 0; i < arr.Length; i++) {
					arr [i] = array [i].AsBool;
			}
			return arr;
	}
	/// <summary>
	/// India is loaded and compared before Pakistan, and the save runs only after both comparisons.
	/// </summary>
	private void LoadPlayerGamePlayData (JSONNode node)
	{
			CurrentData currentData = CurrentData.GetInstance ();
			LoadIndiaData (node ["india_json_data"]);
			LoadPakistanData (node ["pakistan_json_data"]);
			
			serialization.Save ("current_data_tag", currentData);
	}
	private void LoadIndiaData (JSONNode node)
	{
			TempData tempIndiaData = TempData.GetInstance ();
			LoadLevelData (node ["level"], tempIndiaData);
			LoadStoreData (node ["store"], tempIndiaData);
			
			comparater.CompareIndiaData (tempIndiaData);
	}
	private void LoadPakistanData (JSONNode node)
	{
			TempData tempPakistanData = TempData.GetInstance ();
			// RestTemp's result replaces the instance from GetInstance before the Pakistan values
			// are written into it.
			tempPakistanData = tempPakistanData.RestTemp ();
			LoadLevelData (node ["level"], tempPakistanData);
			LoadStoreData (node ["store"], tempPakistanData);

			comparater.ComparePakData (tempPakistanData);

	}
	/// <summary>
	/// Base defence levels are processed before challenge levels, and every main level listed in
	/// either array is marked unlocked.
	/// </summary>
	private void LoadLevelData (JSONNode node, TempData tempData)
	{
			LoadBaseDefenceLevelData (node ["unlocked_base_defence_main_level"].AsArray, tempData);
			LoadChallengeLevelData (node ["unlocked_challenge_main_level"].AsArray, tempData);
	}
	private void LoadBaseDefenceLevelData (JSONArray array, TempData tempData)
	{
			for (int i = 0; i < array.Count; i++) {
					LoadUnlockBaseDefenceMainLevelData (array [i], tempData);
			}
	}
	/// <summary>
	/// Sub levels are written first, then the main level for level_no is flagged unlocked; a listed
	/// main level ends up unlocked even if its sub level array is empty.
	/// </summary>
	private void LoadUnlockBaseDefenceMainLevelData (JSONNode node, TempData tempData)
	{
			int mainLevelNo = node ["level_no"].AsInt;
			LoadUnlockBaseDefenceSubLevelData (node ["unlocked_sub_level"].AsArray, tempData, mainLevelNo);
			MainLevelData mainLevelData = tempData.GetMainLevelData (mainLevelNo);
			mainLevelData.LeveUnlockStatus = true;
	}
	private void LoadUnlockBaseDefenceSubLevelData (JSONArray array, TempData tempData, int mainLevelNo)
	{
			for (int i = 0; i < array.Count; i++) {
					BaseDefenceSubLevel (array [i], tempData, mainLevelNo);
			}
	}
	private void BaseDefenceSubLevel (JSONNode node, TempData tempData, int mainLevelNo)
	{
			int subLevelNo = node ["level_no"].AsInt;
			bool[] acchivedBatches = AchivedBatches (node ["batches"].AsArray);
	
			// A fresh SubLevelData is built from the JSON alone and handed to SetData, unlike
			// ChallengeSubLevel, which updates the object already held.
			SubLevelData subLevelData = new SubLevelData (subLevelNo);
			subLevelData.StarsAcived = acchivedBatches;
			subLevelData.LeveUnlockStatus = true;
			tempData.SetData (subLevelData, mainLevelNo, subLevelNo);

	}
	private void LoadChallengeLevelData (JSONArray array, TempData tempData)
	{
			for (int i = 0; i < array.Count; i++) {
					LoadUnlockChallenegMainLevelData (array [i], tempData);
			}
	}
	private void LoadUnlockChallenegMainLevelData (JSONNode node, TempData tempData)
	{
			int mainLevelNo = node ["level_no"].AsInt;
			LoadUnlockChallengeSubLevelData (node ["unlocked_sub_level"].AsArray, tempData, mainLevelNo);
			ChallengeMainLevelData mainLevelData = tempData.GetChallengeMainLevelData (mainLevelNo);
			mainLevelData.LeveUnlockStatus = true;

	}
	private void LoadUnlockChallengeSubLevelData (JSONArray array, TempData tempData, int mainLevelNo)
	{
			for (int i = 0; i < array.Count; i++) {
					ChallengeSubLevel (array [i], tempData, mainLevelNo);
			}
	}
	private void ChallengeSubLevel (JSONNode node, TempData tempData, int mainLevelNo)
	{
			int subLevelNo = node ["level_no"].AsInt;
			int score = node ["score"].AsInt;
			// level_no is used directly as the index into the main level's challenge sub levels,
			// so it must be within that collection's range.
			ChallengeSubLevelData subLevelData = tempData.GetChallengeMainLevelData (mainLevelNo).GetChallengeSubLevelData () [subLevelNo];
			subLevelData.Score = score;
			subLevelData.LeveUnlockStatus = true;
			tempData.SetChallengeData (subLevelData, mainLevelNo, subLevelNo);
	}

	/// <summary>
	/// Always returns exactly three flags, read from indices 0, 1 and 2; further elements in the
	/// JSON array are ignored.
	/// </summary>
	private bool[] AchivedBatches (JSONArray array)
	{
			bool[] batches = new bool[3];
			for (int i = 0; i < batches.Length; i++) {
					batches [i] = array [i].AsBool;
			}
			return batches;
	}
	/// <summary>
	/// Weapons are loaded before the other items; both write into the same TempData.
	/// </summary>
	private void LoadStoreData (JSONNode node, TempData tempData)
	{
			LoadWeaponsData (node ["weapon"], tempData);
			LoadStoreOtherItems (node ["other"], tempData);
	}
	private void LoadWeaponsData (JSONNode node, TempData tempData)
	{
			int grenades = node ["grenade"].AsInt;
			int bazookas = node ["bazooka"].AsInt;
			int airStrikes = node ["air_strike"].AsInt;
			int shields = node ["shields"].AsInt;
	
			tempData.Grenades = grenades;
			tempData.Bazookas = bazookas;
			tempData.AirStricks = airStrikes;
			tempData.Shields = shields;
			LoadGunsData (node ["guns"].AsArray, tempData);
	
	
	
	}
	/// <summary>
	/// The first StoreJsonParsor access builds every store catalog from resources, so that loading
	/// can happen here. JSON guns whose key is not in the catalog are skipped without error, and a
	/// key listed twice makes Dictionary.Add throw.
	/// </summary>
	private void LoadGunsData (JSONArray array, TempData tempData)
	{
			Dictionary<string,GunStore> gunList = StoreJsonParsor.GetInstance ().GetListOfGuns ();
			for (int i = 0; i < array.Count; i++) {
					GunData (array [i], gunList);
			}
			// The copies must come before the Clear calls, since the scratch dictionaries are
			// reused for the next country.
			AddGunsInPlayerList (tempData.PlayerPanelsGuns, panelGunList);
			AddGunsInPlayerList (tempData.PlayerEquipedGuns, listOfEquipedGuns);
			panelGunList.Clear ();
			listOfEquipedGuns.Clear ();
	}
	/// <summary>
	/// Empties playerList and refills it with every entry of dataList, so the player's previous
	/// guns are replaced, not merged.
	/// </summary>
	private void AddGunsInPlayerList (Dictionary<string, GunStore> playerList, Dictionary<string, GunStore> dataList)
	{
			playerList.Clear ();
			foreach (string key in dataList.Keys) {
					playerList.Add (key, dataList [key]);
			}
	}
	/// <summary>
	/// Example: entries with key x active true and key y active false give panelGunList = {x} and
	/// listOfEquipedGuns = {x, y}.
	/// </summary>
	private void GunData (JSONNode node, Dictionary<string, GunStore> gunList)
	{
			string gunKey = (string)node ["key"];
			bool status = node ["active"].AsBool;

			GunStore gunStore;
			if (gunList.TryGetValue (gunKey, out gunStore)) {
					if (status) {
							panelGunList.Add (gunKey, gunStore);
					}
					listOfEquipedGuns.Add (gunKey, gunStore);

			}
	}

	/// <summary>
	/// Takes Data rather than TempData; LoadStoreData passes its TempData in here. Helmets are
	/// processed before uniforms.
	/// </summary>
	private void LoadStoreOtherItems (JSONNode node, Data data)
	{
			int medicalKit = node ["medical"].AsInt;
			int coin = node ["coins"].AsInt;
			int dollor = node ["dollars"].AsInt;

			data.MedicalKit = medicalKit;
			data.Coins = coin;
			data.Dollar = dollor;
			LoadHelmetData (node ["helmets"].AsArray, data);
			LoadUniformData (node ["uniforms"].AsArray, data);
	}
	/// <summary>
	/// As with guns, catalog misses are skipped and a repeated key makes Add throw; afterwards the
	/// equipped helmets replace data's previous set.
	/// </summary>
	private void LoadHelmetData (JSONArray array, Data data)
	{
			Dictionary<string,ArmourScript> helmetList = StoreJsonParsor.GetInstance ().GetListOfHelmets ();
			for (int i = 0; i < array.Count; i++) {
					HelmetData (array [i], helmetList, data);
			}

			AddHelmetInPlayerList (data.PlayerEquipedHelmets, listOfEquipedHelmets);		
			panelGunList.Clear ();
			listOfEquipedHelmets.Clear ();
	}
	private void AddHelmetInPlayerList (Dictionary<string, ArmourScript> playerList, Dictionary<string, ArmourScript> dataList)
	{
			playerList.Clear ();
			foreach (string key in dataList.Keys) {
					playerList.Add (key, dataList [key]);
			}
	}
	/// <summary>
	/// Every matched helmet is recorded as equipped, and each active one is assigned to
	/// PlayerCurrentHelmet. If several are active, the last in the array wins; if none is active,
	/// the previous current helmet stays.
	/// </summary>
	private void HelmetData (JSONNode node, Dictionary<string, ArmourScript> helmetList, Data data)
	{
			string helmetKey = (string)node ["key"];
			bool status = node ["active"].AsBool;
			ArmourScript helmet;
			if (helmetList.TryGetValue (helmetKey, out helmet)) {
					if (status) {
							data.PlayerCurrentHelmet = helmet;
					}
					listOfEquipedHelmets.Add (helmetKey, helmet);
			}
	}
	/// <summary>
	/// Same flow as LoadHelmetData, using the uniform catalog and listOfEquipedUniforms.
	/// </summary>
	private void LoadUniformData (JSONArray array, Data data)
	{
			Dictionary<string,UniformScript> uniformList = StoreJsonParsor.GetInstance ().GetListOfUniforms ();
			for (int i = 0; i < array.Count; i++) {
					UniformData (array [i], uniformList, data);
			}
			AddUniformInPlayerList (data.PlayerEquipedUniforms, listOfEquipedUniforms);
			panelGunList.Clear ();
			listOfEquipedUniforms.Clear ();
	
	}
	/// <summary>
	/// The last active uniform in the array becomes PlayerCurrentUnifotm; with none active, that
	/// field is left as it was.
	/// </summary>
	private void UniformData (JSONNode node, Dictionary<string, UniformScript> uniformList, Data data)
	{
			string key = (string)node ["key"];
			bool status = node ["active"].AsBool;
			UniformScript uniform;
			if (uniformList.TryGetValue (key, out uniform)) {
					if (status) {
							data.PlayerCurrentUnifotm = uniform;

					}
					listOfEquipedUniforms.Add (key, uniform);

			}
	}
	/// <summary>
	/// Replaces playerList's contents with dataList's entries; playerList must not be null.
	/// </summary>
	private void AddUniformInPlayerList (Dictionary<string, UniformScript> playerList, Dictionary<string, UniformScript> dataList)
	{
			playerList.Clear ();
			foreach (string key in dataList.Keys) {
					playerList.Add (key, dataList [key]);
			}
	}
}
/// <summary>
/// Store catalog singleton: on first GetInstance it reads eight JSON files under
/// Resources/JSONFile/Store. It keeps an array per item kind for GetItems and key-indexed
/// dictionaries of guns, helmets and uniforms for ServerDataParser.
/// </summary>
public class StoreJsonParsor
{
	private static StoreJsonParsor obj;
	
	private MedicalKitScript[] medicalKits;
	private ArmourScript[] armourList;
	private GunStore[] rifleList;
	private GunStore[] machineGunList;
	private PackScript[] packsList;
	private UniformScript[] uniformList;
	private BankScript[] bankList;
	private AntiTankScript[] antiTankList;
	/// <summary>
	/// Filled during loading. Rifles and machine guns share listOfGuns, so one key appearing in
	/// both files makes Dictionary.Add throw and stops construction; obj then stays null and the
	/// next GetInstance tries again.
	/// </summary>
	private Dictionary<string,GunStore> listOfGuns = new Dictionary<string, GunStore> ();
	private Dictionary<string,UniformScript> listOfUniforms = new Dictionary<string, UniformScript> ();
	private Dictionary<string,ArmourScript> listOfHelmets = new Dictionary<string, ArmourScript> ();
	/// <summary>
	/// Prefix for Resources.Load paths, which are given without a file extension.
	/// </summary>
	private string path = "JSONFile/Store/";
	private StoreJsonParsor ()
	{
			Init ();
			LoadData ();
	}
	
	public static StoreJsonParsor GetInstance ()
	{
			if (obj == null)
					obj = new StoreJsonParsor ();
			return obj;
	}
	private void Init ()
	{
	}
	/// <summary>
	/// Each step parses one file and sets its own fields; none depends on another's result.
	/// </summary>
	private void LoadData ()
	{
			LoadMedicalDataFromFile ();
			LoadArmourDataFromFile ();
			LoadRifleDataFromFile ();
			LoadMachineGunDataFromFile ();
			LoadPackDataFromFile ();
			LoadUniformDataFromFile ();
			LoadBankDataFromFile ();
			LoadAntiTankDataFromFile ();
	}
	/// <summary>
	/// Resources.Load returns null for a missing path, so the as-cast gives null and asset.text
	/// throws NullReferenceException.
	/// </summary>
	string ParsJson (string fileName)
	{
			TextAsset asset = Resources.Load (fileName) as TextAsset;
			return asset.text;
	}
	private void LoadMedicalDataFromFile ()
	{
			string medicalData = ParsJson (path + "MedicalKit");
			JSONNode node = JSON.Parse (medicalData);
			LoadMedicalKitItems (node); 	
	}
	private void LoadArmourDataFromFile ()
	{
			string armourData = ParsJson (path + "armour");
			JSONNode node = JSON.Parse (armourData);
			LoadArmourItems (node); 	
	}
	private void LoadRifleDataFromFile ()
	{
			string rifleData = ParsJson (path + "Rifle");
			JSONNode node = JSON.Parse (rifleData);
			rifleList = LoadGunItems (node, GunType.Rifle); 	
	}
	private void LoadMachineGunDataFromFile ()
	{
			string machineGunData = ParsJson (path + "Machine_Guns");
			JSONNode node = JSON.Parse (machineGunData);
			machineGunList = LoadGunItems (node, GunType.MachineGun); 	
	}
	private void LoadPackDataFromFile ()
	{
			string packData = ParsJson (path + "packs");
			JSONNode node = JSON.Parse (packData);
			LoadPackItems (node); 	
	}
	private void LoadUniformDataFromFile ()
	{
			string uniformData = ParsJson (path + "Uniform");
			JSONNode node = JSON.Parse (uniformData);
			LoadUniformItems (node); 	
	}
	private void LoadBankDataFromFile ()
	{
			string bankdata = ParsJson (path + "Bank");
			JSONNode node = JSON.Parse (bankdata);
			// The bank file's currency text is stored in a static field shared by all BankScript
			// instances, before the items are built.
			BankScript.currency = (string)node ["currency_text"];
			LoadBankItems (node); 	
	}
	private void LoadAntiTankDataFromFile ()
	{
			string antiTankData = ParsJson (path + "AntiTank");
			JSONNode node = JSON.Parse (antiTankData);
			LoadAntiTankItems (node); 	
	}
	/// <summary>
	/// Returns the stored array itself, not a copy, so changes to its elements are visible to every
	/// caller. Kinds not listed fall back to the rifle list.
	/// </summary>
	public StoreItems[] GetItems (TypeOfItem typeOfItemsSelected)
	{
			switch (typeOfItemsSelected) {
			case TypeOfItem.MEDICAL_KIT:
					return medicalKits;
			case TypeOfItem.RIFEL:
					return rifleList;
			case TypeOfItem.MACHINE_GUN:
					return machineGunList;
			case TypeOfItem.PACKS:
					return packsList;
			case TypeOfItem.ANTI_TANK:
					return antiTankList;
			case TypeOfItem.ARMOUR:
					return armourList;
			case TypeOfItem.UNIFORM:
					return uniformList;
			case TypeOfItem.BANK:
					return bankList;
			default:
					return rifleList;
			}


	}
	/// <summary>
	/// Reads the fields common to every store item; is_cost_in_coin is passed as the fourth
	/// constructor argument.
	/// </summary>
	private StoreItems LoadItem (JSONNode jsonNode)
	{
			string itemName = (string)jsonNode ["name"];
			string imageName = (string)jsonNode ["img_name"];
			int cost = jsonNode ["cost"].AsInt;
			bool status = jsonNode ["is_cost_in_coin"].AsBool;
			bool consumable = jsonNode ["consumable"].AsBool;
			string item_ui_key = (string)jsonNode ["ui_localization"];

			return new StoreItems (itemName, imageName, cost, status, consumable, item_ui_key);

	}
	private WeaponScript LoadWeaponItem (JSONNode jsonNode)
	{
			int power = jsonNode ["power"].AsInt;
			StoreItems item = LoadItem (jsonNode);
			return new WeaponScript (item, power);
	}
	private void LoadMedicalKitItems (JSONNode jsonNode)
	{
			JSONArray array = jsonNode ["medical_kit"].AsArray;
			int length = array.Count;
			MedicalKitScript[] medicalKitList = new MedicalKitScript[length];
			for (int i = 0; i < length; i++) {
					medicalKitList [i] = LoadMedicalKitData (array [i]);
			}
			medicalKits = medicalKitList;
			
	}
	private MedicalKitScript LoadMedicalKitData (JSONNode jsonNode)
	{
			StoreItems item = LoadItem (jsonNode);
			int heal = jsonNode ["no_of_time_use"].AsInt;
			return new MedicalKitScript (item, heal);
	}
	
	/// <summary>
	/// Both the rifle and machine gun files use the gun_store array; each gun is also indexed in
	/// listOfGuns by its item key.
	/// </summary>
	private GunStore[] LoadGunItems (JSONNode jsonNode, GunType type)
	{
			JSONArray array = jsonNode ["gun_store"].AsArray;
			int length = array.Count;
			GunStore[] gunList = new GunStore[length];
			for (int i = 0; i < length; i++) {
					gunList [i] = LoadGunData (array [i], type);
					listOfGuns.Add (gunList [i].GetItemKey (), gunList [i]);
			}
			return gunList;
			
	}
	/// <summary>
	/// power is read here and again in LoadWeaponItem, so the GunStore and its WeaponScript get the
	/// same value.
	/// </summary>
	private GunStore LoadGunData (JSONNode jsonNode, GunType type)
	{
			string key = (string)jsonNode ["key"];
			int gunNo = jsonNode ["gun_no"].AsInt;
			int power = jsonNode ["power"].AsInt;
			int ammunation = jsonNode ["ammo"].AsInt;
			int roundsPerMinute = jsonNode ["rate_of_fire"].AsInt;
			int damage = jsonNode ["damage"].AsInt;
			int zoomValue = jsonNode ["zoom"].AsInt;
			int accuracy = jsonNode ["accuracy"].AsInt;
			WeaponScript weapon = LoadWeaponItem (jsonNode);
			GunStore gun = new GunStore (weapon, type, key, gunNo, power, ammunation, roundsPerMinute, damage, accuracy, zoomValue);
			return gun;
	}
	private void LoadPackItems (JSONNode jsonNode)
	{
			JSONArray array = jsonNode ["pack"].AsArray;
			int length = array.Count;
			PackScript[] packList = new PackScript[length];
			for (int i = 0; i < length; i++) {
					packList [i] = LoadPackData (array [i]);
			}
			packsList = packList;
			
	}
	private PackScript LoadPackData (JSONNode jsonNode)
	{
			InPackItems[] items = LoadInPackItems (jsonNode ["items"].AsArray);
			StoreItems packItem = LoadItem (jsonNode);
			return new PackScript (packItem, items);
	}
	private InPackItems[] LoadInPackItems (JSONArray jsonArray)
	{
			// The result can contain null entries, from items whose code is 7 in LoadInPackData.
			InPackItems[] inPackItems = new InPackItems[jsonArray.Count];
			for (int i = 0; i < inPackItems.Length; i++) {
					inPackItems [i] = LoadInPackData (jsonArray [i]);
			}
			return inPackItems;
	}
	/// <summary>
	/// Pack contents use their own codes: 1 medical kit, 2 rifle, 3 machine gun (still tagged
	/// RIFEL, only the GunType differs), 5 anti-tank, 6 armour, and 7 gives null. Any other code,
	/// including 4, is read as a medical kit. Items built here are not added to the key
	/// dictionaries.
	/// </summary>
	private InPackItems LoadInPackData (JSONNode jsonNode)
	{
			int type = jsonNode ["item_type"].AsInt;
			switch (type) {
			case 5:
					return new InPackItems (TypeOfItem.ANTI_TANK, LoadAntiTankData (jsonNode));
			case 6:
					return new InPackItems (TypeOfItem.ARMOUR, LoadArmourData (jsonNode));
			case 7:
					return null;

			case 1:
					return new InPackItems (TypeOfItem.MEDICAL_KIT, LoadMedicalKitData (jsonNode));

			case 3:
					return new InPackItems (TypeOfItem.RIFEL, LoadGunData (jsonNode, GunType.MachineGun));

			case 2:
					return new InPackItems (TypeOfItem.RIFEL, LoadGunData (jsonNode, GunType.Rifle));
			default:
					return new InPackItems (TypeOfItem.MEDICAL_KIT, LoadMedicalKitData (jsonNode));
			}
	}
	private void LoadAntiTankItems (JSONNode jsonNode)
	{
			JSONArray array = jsonNode ["anti_tank"].AsArray;
			int length = array.Count;
			AntiTankScript[] antiTankList = new AntiTankScript[length];
			for (int i = 0; i < length; i++) {
					antiTankList [i] = LoadAntiTankData (array [i]);
			}
			this.antiTankList = antiTankList;
			
	}
	/// <summary>
	/// Item codes 1 to 4 pick the anti-tank type; any other code keeps HAND_GRENADE.
	/// </summary>
	private AntiTankScript LoadAntiTankData (JSONNode jsonNode)
	{
			int noOfAntiTank = jsonNode ["no_of_items"].AsInt;
			int itemType = jsonNode ["item"].AsInt;
			TypeOfAntiTank antiTankType = TypeOfAntiTank.HAND_GRENADE;
			switch (itemType) {
			case 1:
					antiTankType = TypeOfAntiTank.HAND_GRENADE;
					break;
			case 2:
					antiTankType = TypeOfAntiTank.BAZOOKA;
					break;
			case 3:
					antiTankType = TypeOfAntiTank.AIR_STRIKE;
					break;
			case 4:
					antiTankType = TypeOfAntiTank.SHILED;
					break;
			}
			WeaponScript weapon = LoadWeaponItem (jsonNode);
			return new AntiTankScript (weapon, antiTankType, noOfAntiTank);
	}
	/// <summary>
	/// Armour entries double as the helmet catalog: each is indexed in listOfHelmets by item key,
	/// and a repeated key throws.
	/// </summary>
	private void LoadArmourItems (JSONNode jsonNode)
	{
			JSONArray array = jsonNode ["armour"].AsArray;
			int length = array.Count;
			ArmourScript[] ArmourList = new ArmourScript[length];
			for (int i = 0; i < length; i++) {
					ArmourList [i] = LoadArmourData (array [i]);
					listOfHelmets.Add (ArmourList [i].GetItemKey (), ArmourList [i]);
			}
			armourList = ArmourList;
			
	}
	private ArmourScript LoadArmourData (JSONNode jsonNode)
	{
			TypeOfHelmet type = GetHelmetType (jsonNode ["helmet_type"].AsInt);
			string key = (string)jsonNode ["key"];
			int protection = jsonNode ["helth_increase"].AsInt;
			ItemCountryType countryType = GetCountryType (jsonNode ["country_type"].AsInt);
			StoreItems item = LoadItem (jsonNode);
			ArmourScript armour = new ArmourScript (item, key, type, protection, countryType);
			
			return armour;
	}
	/// <summary>
	/// Codes 1 to 5 map to GREEN_HAT, RED_HAT, HELMET_A, HELMET_B and HELMET_C; 0, a missing key or
	/// any other value gives TURBAN.
	/// </summary>
	private TypeOfHelmet GetHelmetType (int type)
	{
			switch (type) {
			case 1:
					return TypeOfHelmet.GREEN_HAT;
			case 2:
					return TypeOfHelmet.RED_HAT;
			case 3:
					return TypeOfHelmet.HELMET_A;
			case 4:
					return TypeOfHelmet.HELMET_B;
			case 5:
					return TypeOfHelmet.HELMET_C;
			default:
					return TypeOfHelmet.TURBAN;
			}
	}
	private void LoadBankItems (JSONNode jsonNode)
	{
			JSONArray array = jsonNode ["bank"].AsArray;
			int length = array.Count;
			BankScript[] bankList = new BankScript[length];
			for (int i = 0; i < length; i++) {
					bankList [i] = LoadBankData (array [i]);
			}
			this.bankList = bankList;
			
	}
	/// <summary>
	/// is_coin becomes the currency flag, and sku is passed through unchanged with the common item
	/// fields.
	/// </summary>
	private BankScript LoadBankData (JSONNode jsonNode)
	{
			int numberOfItems = jsonNode ["no_of_items"].AsInt;
			string sku = (string)jsonNode ["sku"];
			bool currencyType = jsonNode ["is_coin"].AsBool;
			StoreItems bankItem = LoadItem (jsonNode);
			BankScript bank = new BankScript (bankItem, numberOfItems, currencyType, sku);
			return bank;
	}
	/// <summary>
	/// Each uniform is also indexed in listOfUniforms by item key; a repeated key throws.
	/// </summary>
	private void LoadUniformItems (JSONNode jsonNode)
	{
			JSONArray array = jsonNode ["uniform"].AsArray;
			int length = array.Count;
			UniformScript[] uniformList = new UniformScript[length];
			for (int i = 0; i < length; i++) {
					uniformList [i] = LoadUniformData (array [i]);
					listOfUniforms.Add (uniformList [i].GetItemKey (), uniformList [i]);
			}
			this.uniformList = uniformList;
			
	}
	private UniformScript LoadUniformData (JSONNode jsonNode)
	{
			TypeOfUniform type = GetUniformType (jsonNode ["type"].AsInt);
			string key = (string)jsonNode ["key"];
			ItemCountryType countryType = GetCountryType (jsonNode ["country_type"].AsInt);
			StoreItems item = LoadItem (jsonNode);
			UniformScript uniform = new UniformScript (item, key, type, countryType);
			return uniform;
	}
	/// <summary>
	/// Codes 1 to 5 are the IND uniforms and 6 to 10 the PAK ones, in the same rank order; e.g. 2
	/// gives MAJOR_IND and 7 gives MAJOR_PAK. Anything else falls back to DEFAULT_IND.
	/// </summary>
	private TypeOfUniform GetUniformType (int type)
	{
			switch (type) {
			case 2:
					return TypeOfUniform.MAJOR_IND;
			case 7:
					return TypeOfUniform.MAJOR_PAK;
			
			case 8:
					return TypeOfUniform.CAPTAIN_PAK;

			case 3:
					return TypeOfUniform.CAPTAIN_IND;
			
			case 1:
					return TypeOfUniform.DEFAULT_IND;

			case 6:
					return TypeOfUniform.DEFAULT_PAK;

			case 4:
					return TypeOfUniform.LIEUTENANT_COLONEL_IND;

			case 9:
					return TypeOfUniform.LIEUTENANT_COLONEL_PAK;

			case 5:
					return TypeOfUniform.COLONEL_IND;

			case 10:
					return TypeOfUniform.COLONEL_PAK;

			default:
					return TypeOfUniform.DEFAULT_IND;
			}
	}
	/// <summary>
	/// 1 is INDIA and 2 is PAKISTAN; 3 and every other value, including a missing key read as 0,
	/// give BOTH.
	/// </summary>
	private ItemCountryType GetCountryType (int type)
	{
			switch (type) {
			case 1:
					return ItemCountryType.INDIA;

			case 2:
					return ItemCountryType.PAKISTAN;

			case 3:
					return ItemCountryType.BOTH;

			default:
					return ItemCountryType.BOTH;
			}
	}
	/// <summary>
	/// These getters return the live dictionaries; ServerDataParser only reads them, but a caller
	/// that changed one would change the shared catalog.
	/// </summary>
	public Dictionary<string, GunStore> GetListOfGuns ()
	{
			return listOfGuns;
	}
	public Dictionary<string, ArmourScript> GetListOfHelmets ()
	{
			return listOfHelmets;
	}
	public Dictionary<string, UniformScript> GetListOfUniforms ()
	{
			return listOfUniforms;
	}

}
