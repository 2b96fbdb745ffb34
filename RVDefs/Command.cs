/*
 * Holds one command as settable fields: its type, a key parameter, device type and code,
 * manufacturer, key name and a validity flag. GetXmlNode turns them into an XML element whose
 * child elements carry those values as text. It only creates nodes through the caller's document
 * and does not attach the result, so the caller must append the returned element wherever it
 * belongs.
 */
using System.Xml;
using System.Data;

namespace RVDefs
{
	public class Command
	{
		public Command()
		{
		}

		protected bool valid;
		protected int command_type; 
		protected int param;
		protected int device_type;
		protected int device_code;
		protected string manufacturer = "";
		protected string key_name = "";
		protected const string COMMAND = "Command";
		protected const string COMMAND_TYPE = "CommandType";
		protected const string DEVICE_TYPE = "DeviceType";
		protected const string MANUFACTURER = "Manufacturer";
		protected const string DEVICE_CODE = "DeviceCode";
		protected const string KEYCODE = "KeyCode";
		protected const string KEY_NAME = "KeyName";
		protected const string VALID = "Valid";
		public bool IsValid{
			get{return valid;}
			set{valid = value;}
		}
		public int CommandType
		{
			get {return command_type;}
			set {command_type = value;}
		}
		public int Param
		{
			get {return param;}
			set {param = value;}
		}
		public int DeviceType
		{
			get {return device_type;}
			set {device_type = value;}
		}
		public int DeviceCode
		{
			get {return device_code;}
			set {device_code = value;}
		}
		public string Manufacturer
		{
			get {return manufacturer;}
			set {manufacturer = value;}
		}
		public string KeyName
		{
			get {return key_name;}
			set {key_name = value;}
		}
		public XmlNode GetXmlNode(XmlDocument mydoc, string name)
		{
			string nodeName;
			// An empty name falls back to the default element name, so GetXmlNode(doc, "")
			// produces a Command element.
			if(name!="")
				nodeName = name;
			else
				nodeName = COMMAND;

			XmlNode com = mydoc.CreateElement(nodeName);

			XmlNode ct = mydoc.CreateElement(COMMAND_TYPE);
			ct.InnerText = CommandType.ToString();
			XmlNode dt = mydoc.CreateElement(DEVICE_TYPE);
			dt.InnerText = DeviceType.ToString();
			XmlNode m = mydoc.CreateElement(MANUFACTURER);
			m.InnerText = Manufacturer;
			XmlNode dc = mydoc.CreateElement(DEVICE_CODE);
			dc.InnerText = DeviceCode.ToString();
			// Param is written under the KeyCode tag; no child element is named Param.
			XmlNode p = mydoc.CreateElement(KEYCODE);
			p.InnerText = Param.ToString();
			XmlNode v = mydoc.CreateElement(VALID);
			// Validity is stored as 1 or 0 rather than as a boolean word.
			if(IsValid)
				v.InnerText = "1";
			else
				v.InnerText = "0";
			XmlNode kn = mydoc.CreateElement(KEY_NAME);
			kn.InnerText = KeyName.ToString();
	
			// Children are appended in this order, Valid first, which differs from the order they
			// were created in, so anything reading by position sees this sequence.
			com.AppendChild(v);
			com.AppendChild(ct);
			com.AppendChild(p);
			com.AppendChild(dt);
			com.AppendChild(dc);
			com.AppendChild(m);
			com.AppendChild(kn);

			return com;
		}
	}
}
