/*
 * Builds JSON strings for admin responses with Json.NET: either a fixed status envelope, or a
 * serialized object whose output can leave out nested objects and collections.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Solvofen.Common
{
    /// <summary>
    /// 后台接口的JSON输出
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>{"S":status,"Msg":msg}</summary>
        public static string ToJson(string status, object msg)
        {
            // ToJson("1", "ok") gives {"S":"1","Msg":"ok"}; msg can be any serializable value.
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { "S", status }, { "Msg", msg } });
        }

        /// <summary>实体或实体集合转JSON；getChild 为 false 时不输出导航属性</summary>
        public static string ObjectToJson(object obj, bool getChild = false)
        {
            // Reference loops are skipped instead of thrown on, every DateTime uses one fixed
            // format, and with getChild false ScalarResolver hides nested members.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                DateFormatString = "yyyy-MM-dd HH:mm:ss",
                ContractResolver = getChild ? new DefaultContractResolver() : new ScalarResolver()
            };
            return JsonConvert.SerializeObject(obj, settings);
        }

        /// <summary>只输出值类型与字符串属性</summary>
        class ScalarResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                System.Type type = property.PropertyType;
                // Hides arrays, lists and other IEnumerables except string, and any class except
                // object; value types, including nullable ones, and object-typed members are still
                // written.
                if (type != typeof(string) && (typeof(IEnumerable).IsAssignableFrom(type) || (type.IsClass && type != typeof(object))))
                {
                    property.ShouldSerialize = o => false;
                }
                return property;
            }
        }
    }
}
