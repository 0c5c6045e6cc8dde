/*
 * Gives view models the system and document configuration read from ConfigFactory.
 */
using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
	public class ServiceViewModel<T1,T> where T1 :DocumentConfigBase
	{
		public SystemConfigData SystemConfig => ConfigFactory.SysConfig;

		/// <summary>
		/// The cast runs on each read and throws InvalidCastException when the stored config is not
		/// a T1.
		/// </summary>
		public T1 DocumentConfig => (T1)ConfigFactory.DocumentConfig;
	}

	public class ServiceObjectSetViewModel<T>:ServiceViewModel<DocumentConfigBase,T>
	{
	}
}
