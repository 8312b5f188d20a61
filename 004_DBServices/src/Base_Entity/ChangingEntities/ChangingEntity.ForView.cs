namespace DBServices
{
    public abstract partial class ChangingEntity
    {
        /// <summary>
        /// Loads what a change-info panel shows: the entity's record with the one combined from its
        /// parts (ChangeInfoForViewing), with the users and the last exchange package by default.
        /// </summary>
        public void LoadChangeInfoForView(bool loadUsersInfo = true, bool loadLastExImPackageInfo = true)
        {
            LoadFullChangeInfo(loadUsersInfo, loadLastExImPackageInfo);
        }
    }
}
