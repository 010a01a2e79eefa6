/*
 * Tests DataManager end to end against a throwaway data folder. For each test, the constructor
 * gives a fresh folder and a fresh manager. The tests write and read a Saved object as XML or
 * binary, and count the asset-database calls. They also check the errors before Instantiation and
 * after Dispose, and check how Awake keeps a single manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using WelbeVel.Data.Common;
using WelbeVel.Data.UnityCommon;
using Xunit;

// DataManager is one static instance, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelbeVel.Data.Tests
{
	/// <summary>
	/// BinaryFormatter needs [Serializable], and XmlSerializer needs a public type with public
	/// fields.
	/// </summary>
	[Serializable]
	public class Saved
	{
		public string Name;
		public List<int> Scores = new List<int>();
	}

	/// <summary>
	/// xUnit builds a new instance for each test and calls Dispose after it, so setup and cleanup
	/// run around every test.
	/// </summary>
	public class DataManagerTests : IDisposable
	{
		private class CountingAssetDatabase : IAssetDatabase
		{
			public int Saves, Refreshes;
			public void SaveAssets() { Saves++; }
			public void Refresh() { Refreshes++; }
		}

		/// <summary>
		/// A random folder under the temp path keeps runs from seeing each other's save files.
		/// </summary>
		private readonly string _dataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly CountingAssetDatabase _assetDatabase = new CountingAssetDatabase();

		// Each test starts from a fresh DataManager, as a new scene would.
		public DataManagerTests()
		{
			Directory.CreateDirectory(Path.Combine(_dataPath, "Resources"));
			// The manager's file paths are built from Application.dataPath, so this sends them
			// into the temp folder.
			Application.dataPath = _dataPath;
			// A manager left over from an earlier test would otherwise still be found, together
			// with its files and settings.
			DataManager old = UnityEngine.Object.FindObjectOfType<DataManager>();
			if (old != null)
				UnityEngine.Object.Destroy(old.gameObject);
		}

		public void Dispose()
		{
			Directory.Delete(_dataPath, true);
		}

		[Fact]
		public void XmlWriteThenReadGivesTheObjectBack()
		{
			DataManager manager = DataManager.Instance;
			manager.Instantiation("save", _assetDatabase);
			// No data type is set here, and the test expects save.xml.
			manager.Write(new Saved { Name = "ada", Scores = { 3, 5 } });

			Assert.StartsWith("<?xml", File.ReadAllText(_dataPath + "/Resources/save.xml"));
			Assert.Equal(1, _assetDatabase.Saves);
			Assert.Equal(1, _assetDatabase.Refreshes);
			Saved read = manager.Read<Saved>();
			Assert.Equal("ada", read.Name);
			Assert.Equal(new[] { 3, 5 }, read.Scores);
			Assert.Equal("ada", ((Saved)manager.Read(typeof(Saved))).Name);
		}

		[Fact]
		public void BinaryWriteReplacesTheDatFileAndReadsItBack()
		{
			DataManager manager = DataManager.Instance;
			// As Unity's serializer fills a [SerializeField] field from the inspector.
			typeof(DataManager).GetField("_dataType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, DataType.Binary);
			manager.Instantiation("save", _assetDatabase);
			manager.Write(new Saved { Name = "old" });
			// The second write must replace the first, so Read gives "ada" and not "old".
			manager.Write(new Saved { Name = "ada", Scores = { 3, 5 } });

			// XML text starts with '<', so this first byte shows the file is not XML.
			Assert.NotEqual((byte)'<', File.ReadAllBytes(_dataPath + "/Resources/save.dat")[0]);
			Saved read = manager.Read<Saved>();
			Assert.Equal("ada", read.Name);
			Assert.Equal(new[] { 3, 5 }, read.Scores);
		}

		[Fact]
		public void ReadAndWriteNeedInstantiationAndFailAfterDispose()
		{
			DataManager manager = DataManager.Instance;
			Assert.Throws<InvalidOperationException>(() => manager.Read<Saved>());
			Assert.Throws<InvalidOperationException>(() => manager.Write(new Saved()));

			manager.Instantiation("save", _assetDatabase);
			manager.Dispose();
			// After Dispose, the test expects a NullReferenceException rather than the
			// InvalidOperationException thrown before Instantiation.
			Assert.Throws<NullReferenceException>(() => manager.Read<Saved>());
		}

		[Fact]
		public void AwakeDestroysALaterDataManagerButKeepsItself()
		{
			DataManager first = DataManager.Instance;
			DataManager second = new GameObject("Other").AddComponent<DataManager>();

			// Assert.Null would test the raw reference. The overloaded == also reports a destroyed
			// object as null.
			Assert.True(second == null);
			Assert.Same(first, DataManager.Instance);

			// A scene's component that another script finds through Instance before its own Awake runs.
			FieldInfo instance = typeof(DataManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
			// Clearing the static field makes Instance find the existing component instead.
			instance.SetValue(null, null);
			Assert.Same(first, DataManager.Instance);
			typeof(DataManager).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(first, null);
			Assert.True(first != null);
			Assert.Same(first, DataManager.Instance);
		}
	}
}
