using WelbeVel.Data.Binary;
using WelbeVel.Data.XML;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Gives the wrapper for a storage format.
	/// </summary>
	public class DataFactory : IDataFactory
	{
		public IWrapper GetWrapper(DataType dataType)
		{
			return dataType == DataType.XML ? new XMLWrapper() : new BinaryWrapper();
		}
	}
}
