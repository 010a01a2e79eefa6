/*
 * Stores and loads [Serializable] objects as binary files through BinaryFormatter. Write
 * serializes one object into a file, and Read deserializes from a file. Each method closes its
 * stream in its finally block, even when serialization throws.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using WelbeVel.Data.Common;

// BinaryFormatter is obsolete; the running program turns it on with
// EnableUnsafeBinaryFormatterSerialization.
#pragma warning disable SYSLIB0011

namespace WelbeVel.Data.Binary
{
	/// <summary>
	/// Implements IWrapper by storing [Serializable] objects as binary files through BinaryFormatter.
	/// </summary>
	public class BinaryWrapper : IWrapper
	{
		#region IWritable implementation

		public void Write<T>(string filePath, T objectToWrite, bool append = false)where T: new()
		{
			Stream stream = null;
			try {
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				// Create empties an existing file before writing. Append adds a second object
				// graph after the first. Deserialize reads only one graph from the start, so Read
				// would still return the earliest object.
				stream = new FileStream(filePath, append ? FileMode.Append : FileMode.Create);
				binaryFormatter.Serialize(stream, objectToWrite);
			} finally {
				if(stream != null)
					stream.Close();
			}
		}

		#endregion
		#region IReadable implementation

		public T Read<T>(string filePath)where T: new()
		{
			return (T)Read(filePath, typeof(T));
		}

		public object Read(string filePath,Type type)
		{
			Stream stream = null;
			try {
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				// Open throws FileNotFoundException when no file has been written at the path yet.
				stream = new FileStream(filePath, FileMode.Open);
				return binaryFormatter.Deserialize(stream);
			} finally {
				if(stream != null)
					stream.Close();
			}
		}

		#endregion
	}
}
