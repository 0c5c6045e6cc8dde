/*
 * Reads an Excel or Word file into a DataTable, taking a BackgroundWorker alongside the file path.
 */
using System.ComponentModel;
using System.Data;

namespace Valdavia.Common.Service
{
	public interface IOfficeImporter
	{
		/// <summary>
		/// excel导入
		/// </summary>
		DataTable ExcelToDataTable(BackgroundWorker worker, string filePath);

		/// <summary>
		/// word导入
		/// </summary>
		DataTable WordToDataTable(BackgroundWorker worker, string filePath);
	}
}
