/*
 * Enumerates machine translation API choices; None is -1, Yahoo is 0, and the rest follow in
 * order.
 */
using Valdavia.Framework.Business;
using Valdavia.Framework.Log;
using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
	/// <summary>
	/// 机器翻译API的类型
	/// </summary>
	public enum MachineTranslationType
	{
		None = -1,
		Yahoo = 0,
		Google,
		Bing,
		Youdao,
		Excite,
		Naver
	}
}
