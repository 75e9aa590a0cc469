using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CALLEREX
{
	public class Serializer
	{
		
		
		public Serializer()
		{
		}
		
		/// <summary>
		/// FileMode.Create overwrites any existing file. The stream is closed even if Serialize
		/// throws.
		/// </summary>
		public static void SerializeObject(string filename, object obj)
		{
			
			using Stream saveFile = File.Open(filename, FileMode.Create);
			BinaryFormatter serializer = new BinaryFormatter();
			
			serializer.Serialize(saveFile, obj); 
			saveFile.Close();
			
		}
		
		/// <summary>
		/// Returns null when the file does not exist. The stream is closed even if Deserialize
		/// throws.
		/// </summary>
		public static object DeSerializeObject(string filename)
		{
			object deserialized = null;
			if (File.Exists(filename)) {
				
				using Stream openFileStream = File.Open(filename, FileMode.Open);
				BinaryFormatter deserializer = new BinaryFormatter();
			
				deserialized = deserializer.Deserialize(openFileStream);
				openFileStream.Close();
			}
			return deserialized;
			
			
		}
		
	}
}
