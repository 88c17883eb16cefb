/*
 * Reads a JSON text asset from Resources once and exposes integers from its "asset_list" object as
 * public fields, looked up by the string constants below. GetInstance builds the single instance
 * lazily, and the constructor runs LoadData straight away, so every field is filled before any
 * caller can read it. All callers share that one instance, and the file is not read again for the
 * rest of the run.
 */
using SimpleJSON;
using UnityEngine;

public class AssetBundleItemNameListParser 
{
    private const string FILE_PATH = "JSONFile/AssetBundle/AssetBundleItemsNameList";

    /// <summary>
    /// These constants are the keys looked up in "asset_list". Each group (prefabs, json files,
    /// ranks) maps one to one onto the int fields below.
    /// </summary>
    public const string GUN_PANEL = "gun_panel";
    public const string MEDICAL_KIT_PREFAB = "MedicalKitItem";
    public const string RIFLE_KIT_PREFAB = "RifleItem";
    public const string PACK_KIT_PREFAB = "PackItem";
    public const string ANTI_TANK_KIT_PREFAB = "AntiTankItem";
    public const string ARMOUR_KIT_PREFAB = "ArmorItem";
    public const string UNIFORM_KIT_PREFAB = "UniforItem";
    public const string BANK_KIT_PREFAB = "BankItem";

    public const string MEDICAL_JSON = "MedicalKit_json";
    public const string RIFLE_JSON = "Rifel_json";
    public const string MACHINE_GUN_JSON = "Machine_Guns_json";
    public const string PACK_JSON = "Packs_json";
    public const string ANTI_TANK_JSON = "AntiTank_json";
    public const string ARMOUR_JSON = "Armour_json";
    public const string UNIFORM_JSON = "Uniform_json";
    public const string BANK_JSON = "Bank_json";

    public const string IND_LIEUTENANT = "Ind_Lieutenant_D";
    public const string IND_MAJOR = "Ind_Major_D";
    public const string PAK_LIEUTENANT = "Pak_Lieutenant_D";
    public const string PAK_MAJOR = "Pak_Major_D";
    public const string CAPTAIN_PAK = "Captain_Pak_D";
    public const string CAPTAIN_IND = "Captain_Ind_D";

    /// <summary>
    /// Each field is set from its matching key inside LoadData. Fields that LoadData never assigns
    /// keep the default 0.
    /// </summary>
    public int gunAtlas;
    public int otherStoreItem;
    public int armourStoreItem;
    public int medicalKitPrefab;
    public int rifleKitPrefab;
    public int packKitPrefab;
    public int antiTankKitPrefab;
    public int armourKitPrefab;
    public int uniform;
    public int bankKitPrefab;

    public int medicalJson;
    public int rifleJson;
    public int machineGunJson;
    public int packJson;
    public int antiJson;
    public int armourJson;
    public int uniformJson;
    public int bankJson;

    public int ind_Lieutenant;
    public int ind_Major;
    public int pak_Lieutenant;
    public int pak_Major;

    public int captain_pak;
    public int captain_ind;

    public int playerPrefab;

    public int enemy1_1;
    public int enemy1_2;
    public int enemy1_3;

    public int enemy2_1;
    public int enemy2_2;
    public int enemy2_3;

    public int enemy3_1;
    public int enemy3_2;
    public int enemy3_3;

    private static AssetBundleItemNameListParser obj;

    /// <summary>
    /// The constructor is private, so GetInstance is the only way to get an object, and that object
    /// is always loaded.
    /// </summary>
    private AssetBundleItemNameListParser()
    {
        LoadData();
    }

    public static AssetBundleItemNameListParser GetInstance()
    {
        // The first call constructs and parses. Every later call returns the cached object without
        // touching the file.
        if (obj == null)
        {
            obj = new AssetBundleItemNameListParser();
        }
        return obj;

    }

    private string ParsJson(string filePath)
    {
        // The path is a Resources path given without extension. If no text asset exists there, the
        // cast yields null and reading .text throws, so a missing file fails on the first
        // GetInstance call.
        TextAsset file = Resources.Load(filePath) as TextAsset;
        return file.text;
    }

    private void LoadData()
    {
        var node = JSON.Parse(ParsJson("JSONFile/AssetBundle/Test_asset_bundel_main_file"));
        // Every lookup below goes through this "asset_list" object, not through the root node.
        var temp = node["asset_list"];

        gunAtlas = temp[GUN_PANEL].AsInt;
        // These two keys, and "Bank" further down, are written inline instead of coming from a
        // constant.
        otherStoreItem = temp["OtherStoreItem"].AsInt;
        armourStoreItem = temp["ArmourUniform"].AsInt;

        medicalKitPrefab = temp[MEDICAL_KIT_PREFAB].AsInt;
        rifleKitPrefab = temp[RIFLE_KIT_PREFAB].AsInt;
        packKitPrefab = temp[PACK_KIT_PREFAB].AsInt;
        antiTankKitPrefab = temp[ANTI_TANK_KIT_PREFAB].AsInt;
        armourKitPrefab = temp[ARMOUR_KIT_PREFAB].AsInt;
        uniform = temp[UNIFORM_KIT_PREFAB].AsInt;
        bankKitPrefab = temp[BANK_KIT_PREFAB].AsInt;

        medicalJson = temp[MEDICAL_JSON].AsInt;
        rifleJson = temp[RIFLE_JSON].AsInt;
        machineGunJson = temp[MACHINE_GUN_JSON].AsInt;
        packJson = temp[PACK_JSON].AsInt;
        antiJson = temp[ANTI_TANK_JSON].AsInt;
        armourJson = temp[ARMOUR_JSON].AsInt;
        uniformJson = temp[UNIFORM_JSON].AsInt;
        bankJson = temp["Bank"].AsInt;

        // The rank keys use the same flat "asset_list" object as the store items.
        ind_Lieutenant = temp[IND_LIEUTENANT].AsInt;
        ind_Major = temp[IND_MAJOR].AsInt;
        pak_Lieutenant = temp[PAK_LIEUTENANT].AsInt;
        pak_Major = temp[PAK_MAJOR].AsInt;


        captain_pak = temp[CAPTAIN_PAK].AsInt;
        captain_ind = temp[CAPTAIN_IND].AsInt;
    }
}
