// Stand-in for the SimpleJSON library (not the real library): the few members that src/Analytics.cs
// and src/Settings.cs use, with the parsing handed on to System.Text.Json.
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>Parses JSON text; malformed text throws (System.Text.Json.JsonException).</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null) throw new ArgumentNullException(nameof(aJSON));
            JsonNode root = JsonNode.Parse(aJSON, null, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            return new JSONNode(root, false);
        }
    }

    /// <summary>
    /// One value of a parsed document: an object, array, string, number, bool, JSON null, or a
    /// missing key (what the indexer gives for a key that is not there). JSON null and a missing key
    /// compare equal to null.
    /// </summary>
    public class JSONNode
    {
        private static readonly JsonSerializerOptions s_Write = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly JsonNode m_Node;     // null for JSON null and for a missing key
        private readonly bool m_bMissing;

        internal JSONNode(JsonNode node, bool missing)
        {
            m_Node = node;
            m_bMissing = missing;
        }

        /// <summary>The member named aKey of an object; anything else gives a missing node.</summary>
        public JSONNode this[string aKey]
        {
            get
            {
                if (m_Node is JsonObject obj && aKey != null && obj.TryGetPropertyValue(aKey, out JsonNode child))
                    return new JSONNode(child, false);
                return new JSONNode(null, true);
            }
        }

        /// <summary>
        /// The plain text of the value: a string's characters, a number's or bool's literal text, a
        /// container's JSON; null for JSON null and for a missing key.
        /// </summary>
        public string Value
        {
            get
            {
                if (m_Node == null) return null;
                if (m_Node is JsonValue v)
                {
                    if (v.GetValueKind() == JsonValueKind.String) return v.GetValue<string>();
                    return v.ToJsonString(s_Write);
                }
                return m_Node.ToJsonString(s_Write);
            }
        }

        public static implicit operator string(JSONNode d) => d?.Value;

        private bool IsNullLike => m_bMissing || m_Node == null;

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool aNull = a is null || a.IsNullLike;
            if (b is null) return aNull;
            if (b is JSONNode bn) return bn.IsNullLike ? aNull : (!aNull && a.ToString() == bn.ToString());
            if (aNull) return false;
            if (b is string s) return a.Value == s;
            return a.Value == Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool operator !=(JSONNode a, object b) => !(a == b);

        public override bool Equals(object obj) => this == obj;

        public override int GetHashCode() => IsNullLike ? 0 : ToString().GetHashCode();

        /// <summary>The value as compact JSON ("null" for JSON null, empty for a missing key).</summary>
        public override string ToString()
        {
            if (m_bMissing) return string.Empty;
            if (m_Node == null) return "null";
            return m_Node.ToJsonString(s_Write);
        }
    }
}
