// Stand-in for the game's server: the scenario file it plays (see Program.cs). A plain text file:
//   # comment
//   on <id> [field=value ...]    answer a request: its message id in hex (d002) or pt class name,
//                                optionally only when the request's fields have these values
//   push                         messages pushed once the client has entered the scene (after b104)
//   <pt class> [{json}]          one message of the last "on" or "push": a pt_ class name and
//                                field values as a JSON object (lists as arrays, structs as objects)
//   drop                         under an "on": after its messages the server closes the connection
// A rule for a login or enter request replaces the built-in answer; a message of the built-in
// reply's class there changes only the fields it names. A payment request stays unpaid: rules for
// it are ignored and a recharge success (pt_recharge_succ_d232) is refused.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using LitJson;
using st.net.NetBase;

class Scenario
{
    public class Message
    {
        public Type type;
        public JsonData fields;

        public Pt Build(Pt _base)
        {
            Pt pt = _base ?? (Pt)Activator.CreateInstance(type);
            if (fields != null)
            {
                Fill(pt, fields);
            }
            return pt;
        }
    }

    public class Rule
    {
        public int id;
        public Dictionary<string, string> match = new Dictionary<string, string>();
        public List<Message> messages = new List<Message>();
        public bool drop;
    }

    public List<Rule> rules = new List<Rule>();
    public List<Message> push = new List<Message>();

    public static Scenario Load(string _path)
    {
        Scenario scenario = new Scenario();
        List<Message> current = null;
        Rule currentRule = null;
        int lineNo = 0;
        foreach (string raw in File.ReadAllLines(_path))
        {
            lineNo++;
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words[0] == "push")
            {
                current = scenario.push;
                currentRule = null;
            }
            else if (words[0] == "drop" && currentRule != null)
            {
                currentRule.drop = true;
            }
            else if (words[0] == "on" && words.Length > 1)
            {
                Rule rule = new Rule();
                Type type;
                rule.id = Program.PtByName.TryGetValue(words[1], out type)
                    ? ((Pt)Activator.CreateInstance(type)).Id : int.Parse(words[1], NumberStyles.HexNumber);
                for (int i = 2; i < words.Length; i++)
                {
                    string[] kv = words[i].Split('=');
                    rule.match[kv[0]] = kv[1];
                }
                scenario.rules.Add(rule);
                current = rule.messages;
                currentRule = rule;
            }
            else
            {
                Message msg = new Message();
                if (current == null || !Program.PtByName.TryGetValue(words[0], out msg.type) || words[0] == "pt_recharge_succ_d232")
                {
                    throw new FormatException(_path + ":" + lineNo + ": not a pt class under on/push (a recharge success is never sent): " + words[0]);
                }
                int brace = line.IndexOf('{');
                msg.fields = brace < 0 ? null : JsonMapper.ToObject(line.Substring(brace));
                msg.Build(null);
                current.Add(msg);
            }
        }
        return scenario;
    }

    /// <summary>The first rule for this request id whose field values match.</summary>
    public Rule Find(int _id, Pt _req)
    {
        foreach (Rule rule in rules)
        {
            if (rule.id != _id)
            {
                continue;
            }
            bool ok = true;
            foreach (KeyValuePair<string, string> kv in rule.match)
            {
                FieldInfo f = _req.GetType().GetField(kv.Key);
                ok &= f != null && Convert.ToString(f.GetValue(_req), CultureInfo.InvariantCulture) == kv.Value;
            }
            if (ok)
            {
                return rule;
            }
        }
        return null;
    }

    static void Fill(object _target, JsonData _json)
    {
        foreach (string key in _json.Keys)
        {
            FieldInfo f = _target.GetType().GetField(key);
            if (f == null)
            {
                throw new FormatException(_target.GetType().Name + " has no field " + key);
            }
            f.SetValue(_target, Value(f.FieldType, _json[key]));
        }
    }

    static object Value(Type _type, JsonData _json)
    {
        if (_json.IsArray)
        {
            IList list = (IList)Activator.CreateInstance(_type);
            Type itemType = _type.GetGenericArguments()[0];
            for (int i = 0; i < _json.Count; i++)
            {
                list.Add(Value(itemType, _json[i]));
            }
            return list;
        }
        if (_json.IsObject)
        {
            object obj = Activator.CreateInstance(_type);
            Fill(obj, _json);
            return obj;
        }
        object scalar = _json.IsString ? (object)(string)_json : _json.IsBoolean ? (object)(bool)_json
            : _json.IsDouble ? (object)(double)_json : _json.IsLong ? (object)(long)_json : (object)(int)_json;
        return Convert.ChangeType(scalar, _type, CultureInfo.InvariantCulture);
    }
}
