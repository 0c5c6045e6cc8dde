using System;
using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
	/*** Describe:句子控制器类型 ***/
	public interface ISentenceController
	{
		/// <summary>
		/// 当前 Trans Record
		/// </summary>
		ITransRecord CurrentTransRecord { get; }

		/// <summary>
		/// 选中文本发生变化的事件
		/// </summary>
		event Action<ITransRecord> SelectTextChanged;

		/// <summary>
		/// 下一句
		/// </summary>
		/// <param name="skipTranslated">跳过已有译文的句子</param>
		void NextSentence(bool skipTranslated);

		/// <summary>
		/// The counterpart to NextSentence, with no option to skip translated sentences.
		/// </summary>
		void PreviousSentence();

		/// <summary>
		/// 将当前句子写入文件
		/// </summary>
		/// <param name="record"></param>
		void WriteSentence(ITransRecord record);
	}
}
