/*
 * Declares the data-layer contracts: an object store with keyed and unkeyed add and delete, a
 * factory that returns a reader-writer for a DataType, and a generic repository given its store
 * through SetContext. IWrapper joins the separate write and read contracts, while IModifiable
 * repeats the same members without inheriting them.
 */
using System;

namespace WelbeVel.Data.Common
{
	public interface IContext
	{
		void Add(object objectToAdd);

        void Add(string key,object objectToAdd);

		void Delete(object objectToDelete);

        void Delete(string key,object objectToDelete);

        void Delete(string key);

        void DeleteAll();

        object Get(string name);

        object[] GetAll();
	}


	public interface IDataFactory
	{
		IWrapper GetWrapper(DataType dataType);
	}


	public interface IModifiable
	{
		void Write<T>(string filePath, T objectToWrite, bool append = false)where T: new();
		T Read<T>(string filePath)where T: new();
        object Read(string filePath,Type type);
	}

	public interface IReadable
	{
		T Read<T>(string filePath)where T: new();
        object Read(string filePath,Type type);
	}

	/// <summary>
	/// TKey is contravariant, so a repository keyed by object can stand in where a string-keyed one
	/// is expected.
	/// </summary>
	public interface IRepository<TEntity,in TKey> where TEntity: class
	{
		void SetContext(IContext context);

		TEntity Get(TKey id);

		void Add(TEntity entity);

		void Delete(TEntity entity);

        void DeleteAll();

        TEntity[] GetAll();


	}

	public interface IWritable
	{
		void Write<T>(string filePath, T objectToWrite, bool append = false)where T: new();
	}

	/// <summary>
	/// Writes and reads objects in one storage format.
	/// </summary>
	public interface IWrapper : IWritable, IReadable
	{
	}
}
