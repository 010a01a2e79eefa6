// The start: plays Unity's part (the Resources folder, the DataManager component and its inspector
// field) and a game script's (Instantiation, Write and Read).
// Usage: <fileName> <XML|Binary> [values...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using WelbeVel.Data.Common;
using WelbeVel.Data.UnityCommon;

if (args.Length < 2)
{
	Console.Error.WriteLine("usage: <fileName> <XML|Binary> [values...]");
	return 1;
}
string fileName = args[0];
DataType dataType = Enum.Parse<DataType>(args[1], true);
string path = Application.dataPath + "/Resources/" + fileName + (dataType == DataType.XML ? ".xml" : ".dat");
Directory.CreateDirectory(Application.dataPath + "/Resources");

DataManager manager = DataManager.Instance;
typeof(DataManager).GetField("_dataType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, dataType);
manager.Instantiation(fileName, new ConsoleAssetDatabase());

if (args.Length > 2)
	manager.Write(new StoredValues { Values = new List<string>(args[2..]) });
else if (!File.Exists(path))
{
	Console.WriteLine("Nothing is stored in " + path + " yet.");
	return 1;
}
StoredValues stored = manager.Read<StoredValues>();
Console.WriteLine("Stored in " + path + ": " + string.Join(", ", stored.Values));
return 0;

/// <summary>
/// The game's own object, kept as a list of strings.
/// </summary>
[Serializable]
public class StoredValues
{
	public List<string> Values = new List<string>();
}

class ConsoleAssetDatabase : IAssetDatabase
{
	public void SaveAssets()
	{
		Console.WriteLine("AssetDatabase.SaveAssets");
	}

	public void Refresh()
	{
		Console.WriteLine("AssetDatabase.Refresh");
	}
}
