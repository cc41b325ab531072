// A stand-in for the CustomControls library: looks texts up in the program's Dictionary.xml.
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace CustomControls.Globalization
{
	public class Dictionary
	{
		static XmlDocument _Texts;

		// The text for key in the current culture, or null where that culture has none.
		// Dictionary.xml, beside the program, holds an element a culture, and in it an element a key.
		public static string Translate(string key)
		{
			if(_Texts==null)
			{
				XmlDocument texts = new XmlDocument();
				texts.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionary.xml"));
				_Texts = texts;
			}
			XmlElement culture = _Texts.DocumentElement[Thread.CurrentThread.CurrentCulture.Name];
			XmlElement text = culture==null ? null : culture[key];
			return text==null ? null : text.InnerText;
		}
	}
}
