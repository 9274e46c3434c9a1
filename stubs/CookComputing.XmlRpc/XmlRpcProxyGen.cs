// Stands in for XML-RPC.NET's proxy factory: Create<T>() returns an object implementing T whose
// methods post an XML-RPC methodCall to Url over HTTP and return the decoded response.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Xml.Linq;

namespace CookComputing.XmlRpc
{
    public class XmlRpcProxyGen
    {
        public static T Create<T>()
        {
            return (T)new Proxy(typeof(T)).GetTransparentProxy();
        }

        private class Proxy : RealProxy
        {
            private string url;

            public Proxy(Type type) : base(type)
            {
                var attribute = (XmlRpcUrlAttribute)Attribute.GetCustomAttribute(type, typeof(XmlRpcUrlAttribute));
                url = attribute == null ? null : attribute.Uri;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                var method = (MethodInfo)call.MethodBase;
                object result = null;
                try
                {
                    if (method.DeclaringType != typeof(IXmlRpcProxy))
                        result = Call(method, call.Args);
                    else if (method.Name == "set_Url")
                        url = (string)call.Args[0];
                    else
                        result = url;
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e, call);
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }

            private object Call(MethodInfo method, object[] args)
            {
                var name = (XmlRpcMethodAttribute)Attribute.GetCustomAttribute(method, typeof(XmlRpcMethodAttribute));
                var request = new XElement("methodCall",
                    new XElement("methodName", name.Method),
                    new XElement("params", args.Select(a => new XElement("param", Encode(a)))));
                string response;
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml";
                    response = client.UploadString(url, request.ToString());
                }
                var root = XElement.Parse(response);
                var fault = root.Element("fault");
                if (fault != null)
                {
                    var s = (XmlRpcStruct)Parse(fault.Element("value"));
                    throw new XmlRpcFaultException((int)s["faultCode"], (string)s["faultString"]);
                }
                if (method.ReturnType == typeof(void))
                    return null;
                return Map(Parse(root.Element("params").Element("param").Element("value")), method.ReturnType);
            }
        }

        private static string MemberName(FieldInfo field)
        {
            var member = (XmlRpcMemberAttribute)Attribute.GetCustomAttribute(field, typeof(XmlRpcMemberAttribute));
            return member == null ? field.Name : member.Member;
        }

        private static bool Ignored(FieldInfo field)
        {
            var mapping = (XmlRpcMissingMappingAttribute)Attribute.GetCustomAttribute(field, typeof(XmlRpcMissingMappingAttribute));
            return mapping != null && mapping.Action == MappingAction.Ignore;
        }

        private static XElement Member(string name, object value)
        {
            return new XElement("member", new XElement("name", name), Encode(value));
        }

        private static XElement Encode(object value)
        {
            XElement typed;
            // In this stub a DateTime falls through to the value-type branch and goes out as an
            // empty struct, since it has no public instance fields, and a non-empty byte[] throws
            // on its first byte; XML-RPC.NET sends these as dateTime.iso8601 and base64.
            if (value is string)
                typed = new XElement("string", value);
            else if (value is int)
                typed = new XElement("i4", ((int)value).ToString(CultureInfo.InvariantCulture));
            else if (value is bool)
                typed = new XElement("boolean", (bool)value ? "1" : "0");
            else if (value is double)
                typed = new XElement("double", ((double)value).ToString("R", CultureInfo.InvariantCulture));
            else if (value is IDictionary)
                typed = new XElement("struct", ((IDictionary)value).Cast<DictionaryEntry>().Select(e => Member((string)e.Key, e.Value)));
            else if (value is Array)
                typed = new XElement("array", new XElement("data", ((Array)value).Cast<object>().Select(Encode)));
            else if (value != null && value.GetType().IsValueType && !value.GetType().IsPrimitive)
                typed = new XElement("struct",
                    from field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                    let member = field.GetValue(value)
                    where member != null || !Ignored(field)
                    select Member(MemberName(field), member));
            else
                throw new NotSupportedException("XML-RPC cannot carry " + (value == null ? "null" : value.GetType().FullName));
            return new XElement("value", typed);
        }

        private static object Parse(XElement value)
        {
            var typed = value.Elements().FirstOrDefault();
            if (typed == null)
                return value.Value;
            switch (typed.Name.LocalName)
            {
                case "i4":
                case "int":
                    return int.Parse(typed.Value, CultureInfo.InvariantCulture);
                case "boolean":
                    return typed.Value.Trim() == "1";
                case "double":
                    return double.Parse(typed.Value, CultureInfo.InvariantCulture);
                case "string":
                    return typed.Value;
                case "array":
                    return typed.Element("data").Elements("value").Select(Parse).ToArray();
                case "struct":
                    var s = new XmlRpcStruct();
                    foreach (var member in typed.Elements("member"))
                        s[member.Element("name").Value] = Parse(member.Element("value"));
                    return s;
                // Other XML-RPC types, such as dateTime.iso8601, base64 and nil, throw in this
                // stub, while XML-RPC.NET reads the first two into DateTime and byte[].
                default:
                    throw new NotSupportedException("XML-RPC type " + typed.Name.LocalName + " is not read");
            }
        }

        /// <summary>
        /// Maps a parsed value onto the type that the caller wants: arrays item by item, and
        /// structs field by field by member name, passing over members that have no field.
        /// </summary>
        private static object Map(object value, Type type)
        {
            if (type.IsInstanceOfType(value))
                return value;
            if (type.IsArray && value is object[])
            {
                var items = (object[])value;
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(Map(items[i], type.GetElementType()), i);
                return array;
            }
            var s = value as XmlRpcStruct;
            if (s != null && type.IsValueType)
            {
                object result = Activator.CreateInstance(type);
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    string name = MemberName(field);
                    if (s.ContainsKey(name))
                        field.SetValue(result, Map(s[name], field.FieldType));
                    else if (!Ignored(field))
                        throw new FormatException("The response has no member " + name + " for " + type.Name + "." + field.Name);
                }
                return result;
            }
            throw new FormatException("A response value of type " + value.GetType().Name + " does not map to " + type.Name);
        }
    }
}
