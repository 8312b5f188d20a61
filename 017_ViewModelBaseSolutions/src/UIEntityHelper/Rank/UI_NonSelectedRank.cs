namespace ViewModelBaseSolutions.UIEntityHelper.Rank
{
    /// <summary>
    /// An entry of a rank list that may be left empty: a rank, or the "not selected" entry, whose
    /// Id is null.
    /// </summary>
    public class UI_NonSelectedRank
    {
        private readonly string _notSelectedName;

        public UI_NonSelectedRank(DBServices.UsualEntity.Rank rank)
        {
            Rank = rank;
        }

        public UI_NonSelectedRank(string notSelectedName)
        {
            _notSelectedName = notSelectedName;
        }

        public DBServices.UsualEntity.Rank Rank { get; private set; }

        public int? Id
        {
            get { return Rank != null ? Rank.Id : (int?)null; }
        }

        public string Name
        {
            get { return Rank != null ? Rank.Name : _notSelectedName; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
