/*
 * Wraps the header of one package file found for import as a bindable item: the ship name and IMO,
 * the package number, the file path and whether the package may be imported. The constructor
 * copies the header fields and starts an empty list of prerequisite package numbers. It then opens
 * a VersionInfoManager on the same file, and CanImport starts from that manager's version answer.
 * ReasonText joins both blocking causes, missing earlier packages and an outdated program, into
 * one message.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using ImportExport.Managers;
using System.Collections.ObjectModel;
using BaseLib;
using ImportExport.SerializableEntities;

namespace ImportExport.UI
{
    using Resources = ImportExport.Properties.Resources;
    public class UI_PackageForImport : NotificationObject, I_UI_Package
    {

        #region Properties
        /// <summary>
        /// Display label such as "Name (IMO)"; it raises no change notice of its own when Name or
        /// IMO change.
        /// </summary>
        public string FullName { get { return String.Format("{0} ({1})", Name, IMO); } }

        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        private string _IMO;
        public string IMO
        {
            get
            {
                return _IMO;
            }
            set
            {
                _IMO = value;
                RaisePropertyChanged(() => IMO);
            }
        }

        private int _PackageNumber;
        public int PackageNumber
        {
            get
            {
                return _PackageNumber;
            }
            set
            {
                _PackageNumber = value;
                RaisePropertyChanged(() => PackageNumber);
            }
        }

        private bool _CanImport;
        public bool CanImport
        {
            get
            {
                return _CanImport;
            }
            set
            {
                _CanImport = value;
                RaisePropertyChanged(() => CanImport);
            }
        }

        private ObservableCollection<int> _NeededPackagesForImport;
        public ObservableCollection<int> NeededPackagesForImport
        {
            get
            {
                return _NeededPackagesForImport;
            }
            set
            {
                _NeededPackagesForImport = value;
                RaisePropertyChanged(() => NeededPackagesForImport);
                // ReasonText is announced again only when the whole collection is replaced; adding
                // numbers to the existing collection does not re-announce it.
                RaisePropertyChanged(() => ReasonText);
            }
        }

        public string ReasonText { get { return GetText(); } }

        public int? IdShip;
        public string PathToFile;

        #endregion

        #region Version
        private VersionInfoManager _VersionInfoManager;

        public ProgramVersion Version { get { return _VersionInfoManager.PackageVersion; } }

        public bool NeedUpdateProgram { get { return !_VersionInfoManager.CanImportByVersion; } }
        #endregion

        public UI_PackageForImport(SerializablePackageInfo packageInfo, string filePath)
        {
            Name = packageInfo.ShipName;
            IMO = packageInfo.ShipNumber;
            PackageNumber = packageInfo.PackageNumber;
            PathToFile = filePath;
            NeededPackagesForImport = new ObservableCollection<int>();

            _VersionInfoManager = new VersionInfoManager(filePath);
            // _VersionInfoManager must exist before this line because NeedUpdateProgram reads it;
            // a package that fails the version check starts with CanImport false.
            CanImport = !NeedUpdateProgram;
        }

        private string GetText()
        {
            string result = "";
            int count = _NeededPackagesForImport.Count();
            if (count > 0)
            {
                result = Resources.txtFirstNeedImportWithNumbers + ": ";
                // Every number but the last gets a trailing comma, then the last is appended bare:
                // for 5, 6, 7 the text ends with "5,6,7".
                for (int i = 0; i < count - 1; i++)
                    result += String.Format("{0},", _NeededPackagesForImport[i]);
                result += _NeededPackagesForImport[count - 1];

                // A line break separates the package list from the version message only when both
                // parts are present.
                if (NeedUpdateProgram) result += "\n";
            }

            if (NeedUpdateProgram)
                result += string.Format(Resources.txtNeedUpdateProgramVersion, Version.ToStringUsingSeparator(false));
            return result;

        }
    }
}
