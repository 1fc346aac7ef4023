// Stand-in for PlayFab's SDK, which no package registry serves: PlayFab.Json is a small working JSON
// reader over System.Text.Json; PlayFabClientAPI is a plain stand-in for PlayFab's service that
// answers content download URLs with files of the folder that the setting PLAYFAB_CONTENT_DIR names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PlayFab.ClientModels;

namespace PlayFab.Json
{
    /// <summary>A JSON object; ToString gives its JSON back.</summary>
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return JsonSerializer.Serialize<Dictionary<string, object>>(this); }
    }

    public class JsonArray : List<object> { }

    public static class PlayFabSimpleJson
    {
        public static T DeserializeObject<T>(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return (T)Value(document.RootElement);
            }
        }

        static object Value(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonObject jsonObject = new JsonObject();
                    foreach (JsonProperty property in element.EnumerateObject()) jsonObject[property.Name] = Value(property.Value);
                    return jsonObject;
                case JsonValueKind.Array:
                    JsonArray jsonArray = new JsonArray();
                    jsonArray.AddRange(element.EnumerateArray().Select(Value));
                    return jsonArray;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out long whole) ? whole : (object)element.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                default:
                    return null;
            }
        }
    }
}

namespace PlayFab.ClientModels
{
    public class GetContentDownloadUrlRequest
    {
        public string Key;
    }

    public class GetContentDownloadUrlResult
    {
        public string URL;
    }
}

namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;

        public string GenerateErrorReport() { return ErrorMessage; }
    }

    public static class PlayFabClientAPI
    {
        /// <summary>Answers with the file's URL whether the file is there or not; a missing one fails as its download.</summary>
        public static void GetContentDownloadUrl(GetContentDownloadUrlRequest request, Action<GetContentDownloadUrlResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (string.IsNullOrEmpty(request.Key))
            {
                errorCallback(new PlayFabError { ErrorMessage = "GetContentDownloadUrl: a key is required" });
                return;
            }
            string folder = Environment.GetEnvironmentVariable("PLAYFAB_CONTENT_DIR") ?? Path.Combine(Path.GetTempPath(), "playfab-content");
            resultCallback(new GetContentDownloadUrlResult { URL = "file://" + Path.GetFullPath(Path.Combine(folder, request.Key)) });
        }
    }
}
