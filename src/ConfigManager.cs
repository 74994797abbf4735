/*
 * Reads the config JSON from Resources once, on first use, and answers lookups of dialogs, shop
 * items and props by the name of their id.
 */
using LitJson;
using UnityEngine;

public static class ConfigManager
{
    public static event System.Action On_LanguageChanged;

    private static JsonData config;

    public static void Init()
    {
        if (config == null)
        {
            config = JsonMapper.ToObject(Resources.Load<TextAsset>("config").text);
        }
    }

    private static JsonData Config
    {
        get
        {
            // Init loads only while config is null, so calling it on every lookup costs one null
            // check after the first.
            Init();
            return config;
        }
    }

    public static DialogVO GetDialogConfig(DialogId id)
    {
        DialogVO vo = new DialogVO();
        vo.dialog = (string)Config["dialogs"][id.ToString()];
        return vo;
    }

    public static string GetDialogText(DialogId id)
    {
        return GetDialogConfig(id).dialog;
    }

    public static ShopVO GetShopConfig(string id)
    {
        ShopVO vo = new ShopVO();
        // An unknown id returns the empty ShopVO with inited false, so inited tells callers
        // whether the id exists.
        if (Config["shop"].ContainsKey(id))
        {
            JsonData item = Config["shop"][id];
            vo.id = id;
            vo.count = (int)item["count"];
            vo.price = (int)item["price"];
            vo.icon = (int)item["icon"];
            // tag is stored as a number and cast straight to DialogId.
            vo.tagDialog = (DialogId)(int)item["tag"];
            vo.inited = true;
        }
        return vo;
    }

    public static DialogId GetPropName(PropId id)
    {
        return (DialogId)(int)Config["props"][id.ToString()]["name"];
    }

    public static T GetPropIcon<T>(PropId id) where T : Object
    {
        return Resources.Load<T>((string)Config["props"][id.ToString()]["icon"]);
    }

    public static T GetPropUIIcon<T>(PropId id) where T : Object
    {
        JsonData prop = Config["props"][id.ToString()];
        // Returns null when the prop has no uiIcon entry.
        return prop.ContainsKey("uiIcon") ? Resources.Load<T>((string)prop["uiIcon"]) : null;
    }
}
