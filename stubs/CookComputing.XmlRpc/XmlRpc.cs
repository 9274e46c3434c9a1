// Stands in for XML-RPC.NET (CookComputing.XmlRpc), which no registry serves here: only the types
// and members that SmugMugApi uses, written from its callers. XmlRpcProxyGen.cs does the calls.
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace CookComputing.XmlRpc
{
    /// <summary>
    /// What happens when a response struct lacks the member of a field: Error fails the call,
    /// Ignore leaves the field at its default. A null request field with Ignore is left out.
    /// </summary>
    public enum MappingAction { Error, Ignore }

    /// <summary>
    /// The address that a proxy of the interface posts to until its Url is changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class XmlRpcUrlAttribute : Attribute
    {
        public XmlRpcUrlAttribute(string uri) { Uri = uri; }
        public string Uri { get; private set; }
    }

    /// <summary>
    /// The XML-RPC method name that an interface method calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute(string method) { Method = method; }
        public string Method { get; private set; }
    }

    /// <summary>
    /// The struct member name of a field, where it is not the field's own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class XmlRpcMemberAttribute : Attribute
    {
        public XmlRpcMemberAttribute(string member) { Member = member; }
        public string Member { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class XmlRpcMissingMappingAttribute : Attribute
    {
        public XmlRpcMissingMappingAttribute(MappingAction action) { Action = action; }
        public MappingAction Action { get; private set; }
    }

    /// <summary>
    /// An XML-RPC struct: member name to value.
    /// </summary>
    public class XmlRpcStruct : Hashtable
    {
    }

    /// <summary>
    /// Implemented by every proxy that XmlRpcProxyGen creates.
    /// </summary>
    public interface IXmlRpcProxy
    {
        string Url { get; set; }
    }

    /// <summary>
    /// Thrown when the server answers a call with a fault. Serializable, since the proxy hands it
    /// back to the caller as a remoting message.
    /// </summary>
    [Serializable]
    public class XmlRpcFaultException : Exception
    {
        public XmlRpcFaultException(int faultCode, string faultString) : base(faultString)
        {
            FaultCode = faultCode;
            FaultString = faultString;
        }
        protected XmlRpcFaultException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            FaultCode = info.GetInt32("FaultCode");
            FaultString = info.GetString("FaultString");
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FaultCode", FaultCode);
            info.AddValue("FaultString", FaultString);
        }
        public int FaultCode { get; private set; }
        public string FaultString { get; private set; }
    }
}
