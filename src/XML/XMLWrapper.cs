/*
 * Saves an object to a file as XML and loads it back with XmlSerializer, building a new serializer
 * for the requested type on every call. Each method opens its own stream and closes it in a
 * finally block, so the file is released even when serialization throws.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.XML
{
	
	public class XMLWrapper : IWrapper
	{
		#region IWritable implementation

		public void Write<T>(string filePath, T objectToWrite, bool append = false)where T: new()
		{
			TextWriter textWriter = null;
			try {
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				// StreamWriter replaces the file's contents unless append is true.
				textWriter = new StreamWriter(filePath,append);
				xmlSerializer.Serialize(textWriter, objectToWrite);
			} finally {
				if(textWriter != null)
					textWriter.Close();
			}
		}

		#endregion
		#region IReadable implementation

		public T Read<T>(string filePath)where T: new()
		{
			TextReader textReader = null;
			try {
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				textReader = new StreamReader(filePath);
				XmlReaderSettings settings = new XmlReaderSettings();
				// A null XmlResolver keeps the reader from fetching external entities or DTDs
				// referenced by the file.
				settings.XmlResolver = null;
				return (T)xmlSerializer.Deserialize(XmlReader.Create(textReader, settings));
			} finally {
				if(textReader != null)
					textReader.Close();
			}
		}

		/// <summary>
		/// Non-generic form for a type known only at run time; the caller must cast the result.
		/// </summary>
		public object Read(string filePath,Type type)
		{	
			TextReader textReader = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                textReader = new StreamReader(filePath);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.XmlResolver = null;
                return xmlSerializer.Deserialize(XmlReader.Create(textReader, settings));
            }
            finally
            {
                if (textReader != null)
                    textReader.Close();
            }
		}

		#endregion
	}
}
