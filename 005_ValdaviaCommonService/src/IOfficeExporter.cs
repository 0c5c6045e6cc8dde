/*
 * Exports a DataTable to an Excel or Word file, returning a success flag.
 */
using System.ComponentModel;
using System.Data;

namespace Valdavia.Common.Service
{
	public interface IOfficeExporter
	{
		bool DataTabletoExcel(BackgroundWorker worker, DataTable dt, string saveFileName);
		bool DataTabletoWord(BackgroundWorker worker, DataTable dt, string saveFileName);
	}
}
