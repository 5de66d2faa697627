/*
 * Parses a server address reply. Once the base class accepts the JSON, it reads ip and port from
 * the "data" object, plus an optional state.
 */
using UnityEngine;
using LitJson;

namespace Net.Http
{
    public class ServerResponse : HttpResponse
    {
        public string ip;
        public int port;
        public int state;

        public override bool ParseFromJson(JsonData json)
        {
            // Data is read only after a successful base parse; a false from the base is returned
            // unchanged.
            bool ret = base.ParseFromJson(json);
            if (ret)
            {
                try
                {
                    JsonData data = json["data"];
                    ip = data["ip"].ToString();
                    // A missing key or non-numeric port throws into the catch, which logs and
                    // returns false. Fields read before the failure stay set, so an ip followed by
                    // port "x" leaves ip filled.
                    port = int.Parse(data["port"].ToString());
                    // When the key is absent or null, state keeps its previous value, 0 by
                    // default.
                    if (data.ContainsKey("state") && data["state"] != null)
                    {
                        state = int.Parse(data["state"].ToString());
                    }
                }
                catch (System.Exception err)
                {
                    LogUtility.LogError("QualityResponse: Json parse error!" + err.Message);
                    return false;
                }
            }
            return ret;
        }
    }
}
