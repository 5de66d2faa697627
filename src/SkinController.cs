/*
 * Builds the table of snake skins from an inline configuration and answers lookups by skin id.
 * InitSkinData turns each row of nine strings into a SkinModel, loads its sprites from Resources
 * under Prefabs/skins/skin_<id>, and stores it in a static dictionary keyed by id. CheckSkinID and
 * GetSkinModel read that dictionary and fall back to skin 10001 for unknown ids, so InitSkinData
 * has to run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkinController : MonoBehaviour
{
    public static int skinCount = 0;  // 皮肤数
    private static Dictionary<int, SkinModel> skinModels = new Dictionary<int, SkinModel>();
    /// <summary>
    /// Each row holds, in order: id, body sprite count, tail flag, eye radius, eye positions, dash
    /// color string, head gap, body gap and low body sprite count. InitSkinData reads them by index
    /// 0 to 8, so every row needs all nine entries.
    /// </summary>
    private static List<List<string>> config = new List<List<string>>() {
        new List<string>(){
            "10001",
            "13",
            "false",
            "20",
            "10,0,0", //眼睛1
            "FFF66080",
            "30",
            "20",
            "4",
        },
        new List<string>(){
            "10002",
            "14",
            "true",
            "16",
            "18, 54, 0 | 18, -54, 0", //眼睛1
            "DFFF4780",
            "30",
            "30",
            "4",
        },
        new List<string>(){
            "10003",
            "14",
            "false",
            "18",
            "-7, 0, 0",   //眼睛1
            "FF8A4880",
            "30",
            "30",
            "4",
        },
        new List<string>(){
            "10004",
            "14",
            "false",
            "21",
            "2, 78, 0 | 2, -78, 0", //眼睛1
            "53FFB080",
            "30",
            "30",
            "4",
        },
        new List<string>(){
            "10005",
            "14",
            "true",
            "20",
            "88, 40, 0 | 88, -40, 0", //眼睛1
            "FFC15680",
            "20",
            "30",
            "4",
        },
        new List<string>(){
            "10006",
            "14",
            "false",
            "18",
            "18, 38, 0 | 18, -38, 0", //眼睛1
            "FFC15680",
            "30",
            "30",
            "4",
        },
        new List<string>(){
            "10007",
            "14",
            "true",
            "16",
            "18, 54, 0 | 18, -54, 0", //眼睛1
            "58D2FF80",
            "30",
            "30",
            "4",
        },
        new List<string>(){
            "10008",
            "14",
            "true",
            "16",
            "18, 54, 0 | 18, -54, 0", //眼睛1
            "FF5CC980",
            "30",
            "30",
            "4",
        },
        new List<string>(){
            "10009",
            "14",
            "true",
            "16",
            "18, 54, 0 | 18, -54, 0", //眼睛1
            "EAFBFF80",
            "30",
            "30",
            "4",
        },
    };
    private static string skinPath = "Prefabs/skins/skin_";
    private static int defaultSkinID = 10001;

    /// <summary>
    /// Call this once. The dictionary is static and never cleared, and Dictionary.Add throws
    /// ArgumentException on a key already present, so a second call or two rows with the same id
    /// fail.
    /// </summary>
    public static void InitSkinData()
    {
        skinCount = config.Count;
        for (int index = 0; index < config.Count; index++)
        {
            List<string> skinConfig = config[index];
            SkinModel skinModel = new SkinModel();
            // 1. id
            int id;
            // Number and flag fields use TryParse, so an unparsable value leaves the SkinModel
            // field at its default. In that case the local id becomes 0, and it is still used in
            // the asset path below.
            if (int.TryParse(skinConfig[0], out id))
            {
                skinModel.id = id;
            }
            // 2. 身体是几分图
            int spCount;
            if (int.TryParse(skinConfig[1], out spCount))
            {
                skinModel.loopSpriteCount = spCount;
            }
            // 3. 是否有尾巴
            bool hasTail;
            if (bool.TryParse(skinConfig[2], out hasTail))
            {
                skinModel.hasTail = hasTail;
            }
            // 4. 眼睛半径
            int eyeR;
            if (int.TryParse(skinConfig[3], out eyeR))
            {
                skinModel.eyeRadius = eyeR;
            }
            // 5. 眼睛的位置
            string[] eyePosArr = skinConfig[4].Split('|');
            // Eye positions are pipe-separated triples. For example, "18, 54, 0 | 18, -54, 0"
            // splits into two parts; each is trimmed and split on commas, giving (18, 54, 0) and
            // (18, -54, 0). A single triple gives one eye. These values use int.Parse, so a
            // malformed part throws rather than being skipped.
            foreach (string xyz in eyePosArr)
            {
                string[] posArr = xyz.Trim(' ').Split(',');
                int x = int.Parse(posArr[0]);
                int y = int.Parse(posArr[1]);
                int z = int.Parse(posArr[2]);
                Vector3 pos = new Vector3(x, y, z);
                skinModel.eyesPosList.Add(pos);
            }
            // 6. 眼线颜色
            skinModel.dashColor = skinConfig[5];
            // 7. 头闪动的间距
            int headGap;
            if (int.TryParse(skinConfig[6], out headGap))
            {
                skinModel.headGap = headGap;
            }
            // 8. 身体闪动的间距
            int bodyGap;
            if (int.TryParse(skinConfig[7], out bodyGap))
            {
                skinModel.bodyGap = bodyGap;
            }
            // 9. 低配头
            int spCountLow;
            if (int.TryParse(skinConfig[8], out spCountLow))
            {
                skinModel.loopSpriteCountLow = spCountLow;
            }
            // 数据都初始化完毕
            // 组装素材
            string skinPrefabPath = skinPath + id;
            // 高配头部
            string headSprPath = skinPrefabPath + "/head";
            string eyeSprPath = skinPrefabPath + "/pupil";
            // Sprites are taken from the SpriteRenderer on each loaded prefab. Paths are relative
            // to a Resources folder; for example, id 10003 gives Prefabs/skins/skin_10003/head and
            // Prefabs/skins/skin_10003/pupil.
            skinModel.headSpr = Resources.Load<SpriteRenderer>(headSprPath).sprite;
            skinModel.eyeSpr = Resources.Load<SpriteRenderer>(eyeSprPath).sprite;
            // For example a count of 14 loads body_0 through body_13.
            for (int count = 0; count < spCount; count++)
            {
                string bodySprPath = skinPrefabPath + "/body_" + count;
                Sprite bodySpr = Resources.Load<SpriteRenderer>(bodySprPath).sprite;
                skinModel.bodySprList.Add(bodySpr);
            }

            // 低配头部
            string headSprPathLow = skinPrefabPath + "/low_head";
            skinModel.headSprLow = Resources.Load<SpriteRenderer>(headSprPathLow).sprite;
            // The low set mirrors the high set with low_ prefixed names; a count of 4 loads
            // low_body_0 to low_body_3.
            for (int count = 0; count < spCountLow; count++)
            {
                string bodySprPath = skinPrefabPath + "/low_body_" + count;
                Sprite bodySpr = Resources.Load<SpriteRenderer>(bodySprPath).sprite;
                skinModel.bodySprListLow.Add(bodySpr);
            }
            // 素材组装完毕
            if (hasTail)
            {
                // 高配尾巴
                string tailSprPath = skinPrefabPath + "/tail";
                // Tail sprites load only when the tail flag parsed as true; otherwise tailSpr and
                // tailSprLow keep their defaults.
                skinModel.tailSpr = Resources.Load<SpriteRenderer>(tailSprPath).sprite;
                // 低配尾巴
                string tailSprPathLow = skinPrefabPath + "/low_tail";
                skinModel.tailSprLow = Resources.Load<SpriteRenderer>(tailSprPathLow).sprite;
            }
            skinModels.Add(skinModel.id, skinModel);
        }
    }

    /// <summary>
    /// Returns the id unchanged if a skin was loaded for it. Otherwise it logs a warning and
    /// returns 10001.
    /// </summary>
    public static int CheckSkinID(int id)
    {
        if (skinModels.ContainsKey(id))
        {
            return id;
        }
        LogUtility.LogWarning("Invalid Skin ID: " + id);
        return defaultSkinID;
    }

    /// <summary>
    /// Falls back to the default skin's model for unknown ids, so id 99999 yields the 10001 model.
    /// If the default is not loaded either, for instance before InitSkinData runs, TryGetValue
    /// leaves the result null.
    /// </summary>
    public static SkinModel GetSkinModel(int id)
    {
        SkinModel skinModel = null;
        if (!skinModels.TryGetValue(id, out skinModel))
        {
            skinModels.TryGetValue(defaultSkinID, out skinModel);
            LogUtility.LogWarning("Invalid Skin ID: " + id);
        }
        return skinModel;
    }
}
