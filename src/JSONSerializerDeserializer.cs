using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public static class JSONSerializerDeserializer
{
    /// <summary>
    /// Reads the JSON array of skin prices held by the file.
    /// </summary>
    public static List<SkinPriceInfo> DeserializeSkinInfo(TextAsset file)
    {
        return JsonConvert.DeserializeObject<List<SkinPriceInfo>>(file.text);
    }
}
