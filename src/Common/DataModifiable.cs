using System;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Hands each call on to the wrapper it was made with.
	/// </summary>
	public class DataModifiable : IModifiable
	{
		private readonly IWrapper _wrapper;

		public DataModifiable(IWrapper wrapper)
		{
			_wrapper = wrapper;
		}

		public void Write<T>(string filePath, T objectToWrite, bool append = false)where T: new()
		{
			_wrapper.Write<T>(filePath, objectToWrite, append);
		}

		public T Read<T>(string filePath)where T: new()
		{
			return _wrapper.Read<T>(filePath);
		}

		public object Read(string filePath,Type type)
		{
			return _wrapper.Read(filePath, type);
		}
	}
}
