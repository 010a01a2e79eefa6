/*
 * A Unity component that acts as a single shared point for reading and writing one data file,
 * using a serializer chosen by the serialized data type. Instantiation must run first: it builds
 * the factory, picks the wrapper, wraps it in a DataModifiable, sets the extension, and builds the
 * file path under the project's Resources folder. Read and Write pass that stored path to the
 * DataModifiable. Write also saves and refreshes through the given asset database.
 */
using UnityEngine;
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.UnityCommon
{
    public sealed class DataManager : MonoBehaviour, IDisposable
    {
        private const string RESOURCES_PATH = "/Resources/";
        private const string STREAMING_PATH = "/StreamingAssets/";
        private const string XML_EXTENTION = ".xml";
        private const string BINARY_EXTENTION = ".dat";

        private static DataManager _instance;

        [SerializeField]
        private DataType _dataType;

        private bool _isInstantiated, _isDisposed;
        private string _path, _fileName, _extention;
        private IDataFactory _dataFactory;
        private IWrapper _wrapper;
        private IModifiable _dataModifiable;

        private IAssetDatabase _assetDatabase;

        private ConvertStreamAssetsPath _convertPath;

        /// <summary>
        /// Reuses an existing scene component if one is found, and otherwise creates a new
        /// GameObject with one attached, so the getter never returns null.
        /// </summary>
        public static DataManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = FindObjectOfType<DataManager>();

                if (_instance == null)
                {
                    GameObject g = new GameObject("DataManager");
                    _instance = g.AddComponent<DataManager>();
                }

                return _instance;
            }
        }

        ~DataManager()
        {
            Dispose(false);
        }
        /// <summary>
        /// The order matters: SwitchDataType needs the factory, and SetupDataModifiable needs the
        /// wrapper. For fileName "save" with the XML type, the path becomes dataPath +
        /// "/Resources/save.xml".
        /// </summary>
        public void Instantiation(string fileName, IAssetDatabase assetDatabase)
        {
            _dataFactory = new DataFactory();
            SwitchDataType(_dataType);
            SetupDataModifiable();
            _fileName = fileName;
            _assetDatabase = assetDatabase;
            // Relies on _extention, which SetupDataModifiable has just set.
            SetPath(Application.dataPath + RESOURCES_PATH + fileName + _extention);
            _isInstantiated = true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public T Read<T>() where T : new()
        {
            if (_isInstantiated == false)
                throw new InvalidOperationException("DataManager is not Instantiated yet");
            if (_path == null) throw new NullReferenceException("path");

            return _dataModifiable.Read<T>(_path);
        }
        public object Read(Type type)
        {
            if (_isInstantiated == false)
                throw new InvalidOperationException("DataManager is not Instantiated yet");

            if (_path == null) throw new NullReferenceException("path");

            return _dataModifiable.Read(_path, type);
            
        }
        public void Write<T>(T objectToWrite, bool append = false) where T : new()
        {
            if (_isInstantiated == false)
                throw new InvalidOperationException("DataManager is not Instantiated yet");

            if (_path == null) throw new NullReferenceException("path");

            _dataModifiable.Write<T>(_path, objectToWrite, append);
            // Saving and refreshing after the write lets the asset database pick up the changed
            // file.
            _assetDatabase.SaveAssets();
            _assetDatabase.Refresh();
        }
        private void Awake()
        {
            // The first instance is kept across scene loads; any later duplicate destroys its own
            // GameObject.
            DontDestroyOnLoad(this);

            if (_instance != null && _instance != this)
                Destroy(gameObject);

            if (_instance == null)
                _instance = this;
        }
        private void OnDisable()
        {

        }
        private void SwitchDataType(DataType dataType)
        {
            if (_dataFactory == null)
                throw new NullReferenceException("datafactory");

            _wrapper = _dataFactory.GetWrapper(dataType);
        }
        private void SetupDataModifiable()
        {
            _dataModifiable = new DataModifiable(_wrapper);

            // Any data type other than XML gets the ".dat" extension.
            _extention = _dataType == DataType.XML ? XML_EXTENTION : BINARY_EXTENTION;
        }
        /// <summary>
        /// Replaces the current path with the value carried in the result arguments, and throws if
        /// those arguments are null.
        /// </summary>
        private void OnResult(object sender, ResultArgs resultArgs)
        {
            if (resultArgs == null) throw new ArgumentNullException("resultArgs");
            _path = resultArgs.Result;
        }
        private void SetPath(string path)
        {
            if (path == null) throw new ArgumentNullException("path");
            _path = path;
        }
        /// <summary>
        /// Runs only once, guarded by _isDisposed. _isInstantiated stays true afterwards, so a
        /// later Read or Write throws at the null path check.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            if (_convertPath != null)
                _convertPath.Dispose();
            _wrapper = null;
            _dataFactory = null;
            _dataModifiable = null;
            _path = null;
            _isDisposed = true;
        }
    }
}
