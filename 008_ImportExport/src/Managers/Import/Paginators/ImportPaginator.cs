using System.Collections.Generic;
using ImportExport.SerializableEntities;
namespace ImportExport.Managers.Import.Paginators
{
    /// <summary>
    /// Предоставляет данные из списка по частям
    /// </summary>
    public class ImportPaginator<SerializeE> where SerializeE : ChangedEnt
    {
        /// <summary>
        /// Метод, возвращающий подстраницу для импорта
        /// </summary>
        /// <param name="skipNumber">Количество элементов в начальном списке, которые нужно пропустить</param>
        /// <param name="number">Количество элементов, которые нужно вернуть</param>
        /// <param name="actualNumberInPage">Количество элементов в возвращаемом списке</param>
        /// <returns></returns>
        internal delegate List<SerializeE> GetPage(int skipNumber, int number, out int actualNumberInPage);
        /// <summary>
        /// Called once from the constructor with the whole start list and the initial skip count. A
        /// null delegate means no start action runs.
        /// </summary>
        internal delegate void StartSkipAction(List<SerializeE> list, int skipNumber);
        private int _skipNumber;
        private int _number;
        private GetPage _GetPage;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="list">Начальный список, из которого нужно последовательно получить данные</param>
        /// <param name="skipNumber">Количество первых элементов, которое нужно пропустить</param>
        /// <param name="number">Количество элементов, которое нужно возвращать по одному</param>
        /// <param name="getPageMethod">Метод, возвращающий элементы из списка по указанному смещению и количеству</param>
        /// <param name="startSkipActionMethod">Метод, выполняющийся один раз при пропуске</param>
        internal ImportPaginator(List<SerializeE> list, int skipNumber, int number, GetPage getPageMethod, StartSkipAction startSkipActionMethod)
        {
            // The list itself is not kept. Pages come only from the page method, so it decides
            // where the data is read from.
            _skipNumber = skipNumber;
            _number = number;
            _GetPage = getPageMethod;
            if (startSkipActionMethod != null)
                startSkipActionMethod(list, _skipNumber);
        }
        /// <summary>
        /// Получить следующую подстраницу
        /// </summary>
        internal List<SerializeE> GetNext(out int actualNumberInPage)
        {
            actualNumberInPage = 0;
            List<SerializeE> list = _GetPage(_skipNumber, _number, out actualNumberInPage);
            // The offset moves by the count the page method reports, not by list.Count. A null or
            // empty page leaves it unchanged, so the next call repeats the same request. Example:
            // with skip 10 and number 5, a reported count of 3 makes the next call skip 13.
            if (list != null && list.Count > 0)
                _skipNumber += actualNumberInPage;
            return list;
        }
    }
}
