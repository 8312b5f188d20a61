/*
 * Tests reading a 1C exchange package: Exchange1CServices analyses an XML file and summarises what
 * it found, and Exchange1CDetailedFunc maps a nomenclature record onto a spare, compares a spare
 * with a record and decides on deletion. Records are built with LINQ to XML in the 1C namespace
 * taken from Const1C, Spare gives a full nomenclature record, and Makers supplies the one
 * manufacturer catalog the mapping can resolve by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Linq;
using DBServices;
using DBServices.PMS;
using PMSModule.ViewModels.Services.Exchange1C;
using Xunit;
using Res = PMSModule.Properties.Resources;

namespace PMS.Tests.PMSModule.Exchange
{
    public class Exchange1CFormatTests
    {
        static readonly XNamespace v8 = Const1C.v8;

        static XElement Nom(params object[] fields)
        {
            return new XElement(v8 + Const1C.tagCatalogObjectNom, fields);
        }

        /// <summary>
        /// A non-folder nomenclature record with reference r1 and no deletion mark; the arguments
        /// fill the full name, the parameters (kept in Description), the article, the manufacturer
        /// name and the extra info.
        /// </summary>
        static XElement Spare(string name, string parameters, string article, string manufacturer, string info)
        {
            return Nom(new XElement(v8 + "Ref", "r1"), new XElement(v8 + "DeletionMark", "false"),
                new XElement(v8 + "НаименованиеПолное", name), new XElement(v8 + "Description", parameters),
                new XElement(v8 + "Артикул", article), new XElement(v8 + "ManufacturerCatalog", manufacturer),
                new XElement(v8 + "Описание", info));
        }

        /// <summary>
        /// The only manufacturer the mapping can resolve: MAN with id 7.
        /// </summary>
        static readonly ObservableCollection<PMS_SpareManufacturerCatalog> Makers =
            new ObservableCollection<PMS_SpareManufacturerCatalog> { new PMS_SpareManufacturerCatalog { Id = 7, Name = "MAN" } };

        [Fact]
        public void PackageIsCountedByFoldersFilesAndDeletionMarks()
        {
            // The 1C log lives under the Windows profile folder.
            if (Environment.GetEnvironmentVariable("USERPROFILE") == null)
                Environment.SetEnvironmentVariable("USERPROFILE", Path.GetTempPath());
            // The service takes a path, so a real temp file is written; the finally block deletes
            // it whichever way the asserts end.
            string path = Path.GetTempFileName();
            try
            {
                // One nomenclature folder and two file objects, one of them marked for deletion.
                new XDocument(new XElement(v8 + "Data",
                    Nom(new XElement(v8 + "IsFolder", "true"), new XElement(v8 + "DeletionMark", "false")),
                    new XElement(v8 + Const1C.tagFileCatalogObject, new XElement(v8 + "DeletionMark", "false")),
                    new XElement(v8 + Const1C.tagFileCatalogObject, new XElement(v8 + "DeletionMark", "true")))).Save(path);
                var package = new Exchange1CServices(path, false);
                Assert.Equal(ErrorTypeOnAnalyzeXmlFile.None, package.Error);
                // The trimmed summary is expected to end with the number 2.
                Assert.EndsWith(" 2", package.ShowData1C().Trim());
                // Built with the second argument true, the summary leaves out the file-analysis
                // text.
                Assert.DoesNotContain(Res.txtFileAnalysis, new Exchange1CServices(path, true).ShowData1C());

                // A nomenclature element without IsFolder fails the whole analysis.
                new XDocument(new XElement(v8 + "Data", Nom(new XElement(v8 + "Ref", "r1")))).Save(path);
                var broken = new Exchange1CServices(path, false);
                Assert.Equal(ErrorTypeOnAnalyzeXmlFile.Parsing, broken.Error);
                // After a parsing error there is no summary: ShowData1C returns null.
                Assert.Null(broken.ShowData1C());
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void NewSpareTakesTheRecordWithDashesForBlanksAndItsUnitByReference()
        {
            var units = new List<XElement>
            {
                new XElement(v8 + "U", new XElement(v8 + "Ref", "u1"), new XElement(v8 + "Description", " *Kg.,"))
            };
            // Blank parameters and an empty article; the record's unit refers to u1, whose padded
            // description ' *Kg.,' the mapping reads as kilograms.
            var record = Spare("Seal", " ", "", "MAN", "spare seal");
            record.Add(new XElement(v8 + "ЕдиницаИзмерения", "u1"));

            var spare = Exchange1CDetailedFunc.SetPMS_SpareLib(new PMS_SpareLib(), record, units, Makers);
            // Blank text fields become '-' in the spare, the manufacturer name MAN resolves to
            // catalog id 7, and the unit reference resolves to kilograms.
            Assert.Equal(new[] { "r1", "Seal", "-", "-", "spare seal" }, new[] { spare.Ref1C, spare.Name, spare.Parameters, spare.CatalogueNumber, spare.AdditionalInfo });
            Assert.Equal(7, spare.IdManufacturerCatalog);
            Assert.Equal(UnitValue.kg, spare.Unit);

            // A unit reference not in the package, or an unknown unit text, gives pieces.
            record.Element(v8 + "ЕдиницаИзмерения").Value = "u2";
            // The spare's metres are replaced, so an unresolved reference does not keep the old
            // unit.
            Assert.Equal(UnitValue.pcs, Exchange1CDetailedFunc.SetPMS_SpareLib(new PMS_SpareLib { Unit = UnitValue.m }, record, units, Makers).Unit);
            Assert.Equal(UnitValue.pcs, Exchange1CDetailedFunc.SetUnit("kg"));
        }

        [Fact]
        public void SpareIsChangedOnlyByNonBlankDifferencesAndDeletedOnlyWhileActive()
        {
            var spare = new PMS_SpareLib { Name = "Seal", Parameters = "10 mm", CatalogueNumber = "S-1", AdditionalInfo = "info" };

            // A blank name or parameters and an unknown manufacturer count as no change; a known
            // manufacturer the spare lacks, another article, or info emptied from 'info' each
            // count as a change.
            Assert.False(Exchange1CDetailedFunc.CompareSpareAndXML(spare, Spare(" ", "", "S-1", "", "info"), Makers));
            Assert.False(Exchange1CDetailedFunc.CompareSpareAndXML(spare, Spare("Seal", "10 mm", "S-1", "Unknown", "info"), Makers));
            Assert.True(Exchange1CDetailedFunc.CompareSpareAndXML(spare, Spare("Seal", "10 mm", "S-1", "MAN", "info"), Makers));
            Assert.True(Exchange1CDetailedFunc.CompareSpareAndXML(spare, Spare("Seal", "10 mm", "S-2", "", "info"), Makers));
            Assert.True(Exchange1CDetailedFunc.CompareSpareAndXML(spare, Spare("Seal", "10 mm", "S-1", "", ""), Makers));

            // A spare that has a manufacturer changes on any other name, even a blank one.
            spare.ManufacturerCatalog = Makers[0];
            Assert.True(Exchange1CDetailedFunc.CompareSpareAndXML(spare, Spare("Seal", "10 mm", "S-1", "", "info"), Makers));

            // NeedDel reads the record's deletion mark: a marked record deletes an active spare,
            // but not one already inactive.
            var marked = Spare("Seal", "", "", "", "");
            marked.Element(v8 + "DeletionMark").Value = "true";
            Assert.True(Exchange1CDetailedFunc.NeedDel(spare, marked));
            spare.IsActive = false;
            Assert.False(Exchange1CDetailedFunc.NeedDel(spare, marked));
        }

        [Fact]
        public void SpareWithoutDescriptionIsComparedByItsOtherFields()
        {
            var spare = new PMS_SpareLib { Name = "Seal", Parameters = "10 mm", CatalogueNumber = "S-1", AdditionalInfo = "info" };
            var record = Spare("Seal", "10 mm", "S-1", "", "info");
            // Removing the element Spare fills with the info text is not read as a blank info,
            // unlike the empty value above: the spare stays unchanged until the article differs.
            record.Element(v8 + "Описание").Remove();

            Assert.False(Exchange1CDetailedFunc.CompareSpareAndXML(spare, record, Makers));
            record.Element(v8 + "Артикул").Value = "S-2";
            Assert.True(Exchange1CDetailedFunc.CompareSpareAndXML(spare, record, Makers));
        }
    }
}
