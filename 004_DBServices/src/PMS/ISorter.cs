using System.Data.Objects.DataClasses;

namespace DBServices.PMS
{
	/// <summary>
	/// Сортировщик для классов, дополнительных презентаций, типа просмотр графиков и пр 
	/// учитывая особенности их структуры данных (типа, наличие событий на которые требуется подписаться)
	/// </summary>
	public abstract class ISorter
	{
	}
}
