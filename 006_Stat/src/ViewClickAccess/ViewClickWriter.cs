/*
 * Forwards click inserts and flushes to the static ViewDataTable methods.
 */
namespace ViewClickAccess
{
	internal class ViewClickWriter
	{
		public ViewClickWriter()
		{
		}
		
		public void InsertClick(Stat.Model.ViewClick click)
		{
			Stat.Gather.BLL.ViewDataTable.AddClick(click);
		}
		
		public void WriteClicksToServer()
		{
			Stat.Gather.BLL.ViewDataTable.FlushBuffers();
		}
	}
}
