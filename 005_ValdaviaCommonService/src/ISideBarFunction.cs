namespace Valdavia.Common.Service
{
	/// <summary>
	/// Shared by sidebar panels so the host can refresh them and pass search text.
	/// </summary>
	public interface ISideBarFunction
	{
		/// <summary>
		/// 更新Activie Document内容
		/// </summary>
		void UpdateState();

		/// <summary>
		/// 设置搜索文本
		/// </summary>
		/// <param name="text"></param>
		void SetSearchText(string text);
	}
}
