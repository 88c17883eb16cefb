/*
 * Lazily builds a single instance that parses the main asset-bundle JSON from Resources on first
 * use. LoadData sends each top-level section to a helper that reads "url", "version" and
 * "item_list" into a bundle descriptor. The getters then hand those stored descriptors to callers.
 * Parsing happens only once, inside the private constructor, so results never change after the
 * first GetInstance call.
 */
using SimpleJSON;
using UnityEngine;

public class MainFileJsonParser
{
    private static MainFileJsonParser obj;
    private MainFileJsonParser()
    {
        LoadData();
    }


    public static MainFileJsonParser GetInstance()
    {
        if(obj == null)
        {
            obj = new MainFileJsonParser();
        }
        return obj;
    }

     private string ParsJson(string fileName)
    {
        // If the asset is missing or not text, file is null and .text throws, which makes the
        // first GetInstance call fail.
        TextAsset file = Resources.Load(fileName) as TextAsset;
        return file.text;
    }

    private MainFileItemData gunData;
    private MainFileItemData otherStoreItemData;
    private JsonBundle storeJsonFiles;
    private JsonBundle bankJsonFiles;
    private TextureBundle playerUniform;
    private PrefabBundle playerPrefab;
    private PrefabBundle enemy1;
    private PrefabBundle enemy2;
    private PrefabBundle enemy3;

    private void LoadData()
    {
        // The expected layout: "gun" and "other_store_item" each hold "atlas" and "prefab".
        // "store_json" holds "other_store_item" and "bank". "texture" and "player" are single
        // bundles.
        var node = JSON.Parse(ParsJson("JSONFile/AssetBundle/asset_bundel_main_file"));

        gunData = LoadItemData(node["gun"]);
        otherStoreItemData = LoadItemData(node["other_store_item"]);
        storeJsonFiles = LoadJsonBundel(node["store_json"]["other_store_item"]);
        bankJsonFiles = LoadJsonBundel(node["store_json"]["bank"]);
        playerUniform = LoadTextureBundel(node["texture"]);
        playerPrefab = LoadPrefabBundel(node["player"]);
    }

    private MainFileItemData LoadItemData(SimpleJSON.JSONNode node)
    {
        // A store section is made of two bundles, an atlas and a prefab set, read from its "atlas"
        // and "prefab" children.
        AtlasBundle atlas = LoadAtlasBundel(node["atlas"]);
        PrefabBundle prefab = LoadPrefabBundel(node["prefab"]);
        return new MainFileItemData(atlas, prefab);
    }

    private MainFileSubItemData LoadSubItemData(JSONNode node)
    {
        int version = node["version"].AsInt;
        string url = (string) node["url"];
        string[] itemList = LoadItemList(node["item_list"].AsArray);
        return new MainFileSubItemData(url, version, itemList);
    }

    private AtlasBundle LoadAtlasBundel(JSONNode node)
    {
        // Every Load*Bundel helper reads the same three keys and differs only in the descriptor
        // type it builds. So one JSON shape serves atlases, prefabs, json files and textures.
        int version = node["version"].AsInt;
        string url = (string) node["url"];
        string[] itemList = LoadItemList(node["item_list"].AsArray);
        return new AtlasBundle(url, version, itemList);
    }

    private PrefabBundle LoadPrefabBundel(SimpleJSON.JSONNode node)
    {
        int version = node["version"].AsInt;
        string url = (string)node["url"];
        string[] itemList = LoadItemList(node["item_list"].AsArray);
        return new PrefabBundle(url, version, itemList);
    }

    private JsonBundle LoadJsonBundel(SimpleJSON.JSONNode node)
    {
        int version = node["version"].AsInt;
        string url = (string)node["url"];
        string[] itemList = LoadItemList(node["item_list"].AsArray);
        return new JsonBundle(url, version, itemList);
    }

    private TextureBundle LoadTextureBundel(SimpleJSON.JSONNode node)
    {
        int version = node["version"].AsInt;
        string url = (string)node["url"];
        string[] itemList = LoadItemList(node["item_list"].AsArray);
        return new TextureBundle(url, version, itemList);
    }

    private string[] LoadItemList(JSONArray array)
    {
        // ReferenceEquals skips the == operator that SimpleJSON's node types overload, so only a
        // real null reference takes this branch. The descriptor then gets a null item list, not an
        // empty one.
        if (ReferenceEquals(array, null))
        {
            return null;
        }

        // For ["a","b"] this returns {"a","b"} in the same order. An empty JSON array gives a
        // zero-length array, not null.
        string[] list = new string[array.Count];
        for (int i = 0; i < list.Length; i++)
        {
            list[i] = (string) array[i];
        }

        return list;
    }

    public MainFileItemData GetGunData()
    {
        return gunData;
    }

    public MainFileItemData GetOtherStoreItemData()
    {
        return otherStoreItemData;
    }

    public MainFileItemData GetStoreArmourItemData()
    {
        // This returns the same otherStoreItemData object as GetOtherStoreItemData, so both
        // getters hand out one shared descriptor.
        return otherStoreItemData;
    }

    public JsonBundle GetStoreJsonFiles()
    {
        return storeJsonFiles;
    }

    public JsonBundle GetStoreBankJsonFiles()
    {
        return bankJsonFiles;
    }

    public TextureBundle GetPlayerUniform()
    {
        return playerUniform;
    }

    public PrefabBundle GetPlayerPrefab()
    {
        return playerPrefab;
    }

    public PrefabBundle GetEnemy1Prefab()
    {
        return enemy1;
    }

    public PrefabBundle GetEnemy2Prefab()
    {
        return enemy2;
    }

    public PrefabBundle GetEnemy3Prefab()
    {
        return enemy3;
    }
}
