using System.Xml.Serialization;

namespace ImportExport.SerializableEntities
{
	/// <summary>
	/// Сериализуемый объект 'Тип работ'
	/// </summary>
	public class SerializableJobType: ManagedByCompany
	{
        /// <summary>
		/// Название типа работ
		/// </summary>
		public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Backing field for Name. It is null when the XML omits the element.
        /// </summary>
        private string m_Name;

	   /// <summary>
		/// Является ли тип работы заменой
		/// </summary>
		public bool IsReplacement
        {
            get { return m_IsReplacement; }
            set { m_IsReplacement = value; }
        }
        /// <summary>
        /// Backing field for IsReplacement. It defaults to false when the XML omits the element.
        /// </summary>
        private bool m_IsReplacement;

	}
}
