/*
 * Names the storage formats by which IDataFactory.GetWrapper picks a wrapper.
 */
namespace WelbeVel.Data.Common
{
	public enum DataType
	{
		XML,
        Binary
	}

}
