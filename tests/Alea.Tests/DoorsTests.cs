using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Sync.SyncDoorsSwrs;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class DoorsTests
    {
        private const string Model = @"<Model><Package name='Model'><Package name='P1' stereotype='Project'>
            <Package name='Requirements'>
              <Element name='Old heading' stereotype='Alea::Software Requirement' guid='{SWR1}' notes='Old text'><Tag name='DOORS Id' value='SWRS_1'/></Element>
              <Element name='Gone' stereotype='Alea::Software Requirement'><Tag name='DOORS Id' value='SWRS_9'/></Element>
              <Element name='Draft' stereotype='Alea::Software Requirement'/>
              <Element name='Another draft' stereotype='Alea::Software Requirement'/>
              <Element name='ctaaSpeedo' stereotype='Alea::Software Element'><Connector type='Realisation' supplier='{SWR1}'/></Element>
            </Package></Package></Package></Model>";

        /// <summary>
        /// Fills the login fields by control Name, so Single throws if the dialog lacks one of
        /// these names or has it twice. Setting DialogResult closes the modal dialog as OK.
        /// </summary>
        private static Action<Form> Login(string modulePath) => form =>
        {
            foreach (var (name, value) in new[] { ("Username", "me"), ("Password", "secret"), ("ModulePath", modulePath), ("ViewName", "Standard view") })
                DialogDriver.Controls(form).Single(c => c.Name == name).Text = value;
            form.DialogResult = DialogResult.OK;
        };

        /// <summary>Runs the sync with the given DOORS program (the stand-in by default) on the module at the path.</summary>
        private static Repository Sync(string modulePath, string doors = null)
        {
            // Settings.Default is shared, so each call also leaves this path set for any later
            // test.
            Alea.Properties.Settings.Default.DoorsExecutablePath = doors ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "doors.exe");
            var repository = TestModel.Open(Model);
            repository.SetTreeSelection(TestModel.Package(repository, "Requirements"));
            // Answers are used in order: the first fills the login dialog, and the second presses
            // OK on the next modal dialog that is not a progress dialog.
            using (new DialogDriver(Login(modulePath), DialogDriver.Press(DialogResult.OK)))
                MainTests.Click(repository, Constants.menuItemSyncSoftwareRequirements);
            return repository;
        }

        [Fact]
        public void SyncCreatesUpdatesAndDeletesTheRequirementsAfterTheDoorsModule()
        {
            // Module lines hold the Id, heading and text separated by tabs. SWRS_1's text contains
            // quotes and a comma, so the CSV that DOORS writes must carry both through to the
            // Notes.
            var repository = Sync(TestModel.WriteTemp("SWRS.module", "SWRS_2\tNew heading\tThe speed shall be shown.\nSWRS_1\tSpeed display\tThe speed shall be \"km/h\", or mph.\n"));

            var requirements = TestModel.Package(repository, "Requirements").Elements.Cast<Element>().Where(e => e.Stereotype == "Software Requirement").ToList();
            Assert.Equal(new[] { "SWRS_1", "SWRS_2" }, requirements.Select(r => r.GetTaggedValueValue("DOORS Id")).OrderBy(i => i));
            var updated = requirements.Single(r => r.GetTaggedValueValue("DOORS Id") == "SWRS_1");
            Assert.Equal("Speed display", updated.Name);
            Assert.Equal("The speed shall be \"km/h\", or mph.", updated.Notes);
            Assert.Equal("The speed shall be shown.", requirements.Single(r => r.Name == "New heading").Notes);
            var output = repository.GetOutput("Alea");
            Assert.Contains("Information: Opened the module ", output);
            Assert.Contains("Information: ctaaSpeedo (Alea::Software Element) might be affected by changed or deleted requirement SWRS_1. ", output);
            // Four requirements become two. SWRS_2 is created, SWRS_1 is updated, and Gone, Draft
            // and Another draft are the three deleted.
            Assert.Contains("Information: Created: 1, updated: 1, moved: 1 and deleted: 3 requirements. ", output);
            // The allocation file lists SWRS_1 with its realizing element ctaaSpeedo.
            Assert.Contains("SWRS_1,ctaaSpeedo,", File.ReadAllText(Path.Combine(Path.GetTempPath(), "AllocatedTo.csv")));
        }

        [Fact]
        public void AMissingModuleAbortsWithTheLoggedError()
        {
            var repository = Sync("/no/such/module");

            var output = repository.GetOutput("Alea");
            Assert.Contains("Error: Cannot open the module /no/such/module", output);
            Assert.Contains("Error: DOORS synchronization aborted.", output);
            // All four original requirements remain, so an aborted sync leaves the model
            // unchanged.
            Assert.Equal(4, TestModel.Package(repository, "Requirements").Elements.Cast<Element>().Count(e => e.Stereotype == "Software Requirement"));
        }

        [Fact]
        public void TheCsvParserReadsQuotedValuesWithCommasAndDoubledQuotes()
        {
            var csv = new DoorsSwrsCsv();
            // "A,1" keeps its comma because it is quoted, a doubled quote inside quotes becomes
            // one quote, and an empty quoted value stays an empty string.
            Assert.True(csv.Load(TestModel.WriteTemp("rows.csv", "\"A,1\",\"say \"\"hi\"\"\",\"\"\r\n\"B\",\"x\",\"y\"\r\n")));

            Assert.Equal(new[] { "A,1", "say \"hi\"", "" }, csv.Data[0]);
            Assert.Equal(new[] { "B", "x", "y" }, csv.Data[1]);
            // Unquoted values, first and last in a row too.
            Assert.True(csv.Load(TestModel.WriteTemp("unquoted.csv", "C,\"x\",1,2\r\n,D,\r\n")));
            Assert.Equal(new[] { "C", "x", "1", "2" }, csv.Data[2]);
            Assert.Equal(new[] { "", "D", "" }, csv.Data[3]);
            // A last row without its line end.
            Assert.True(csv.Load(TestModel.WriteTemp("last.csv", "E,\"F\"\r\nG,H")));
            Assert.Equal(new[] { "E", "F" }, csv.Data[4]);
            Assert.Equal(new[] { "G", "H" }, csv.Data[5]);
            // An empty file adds no row, and Load returns false.
            Assert.False(new DoorsSwrsCsv().Load(TestModel.WriteTemp("empty.csv", "")));
        }

        [Fact]
        public void AMissingCsvAbortsWithItsMessage()
        {
            var log = Path.Combine(Path.GetTempPath(), "AleaDoorsScript");
            // The script stands in for DOORS: it writes only the log file, at the path the sync
            // reads its log from, and no CSV. chmod gives it the execute bit it needs to run.
            var doors = TestModel.WriteTemp("doors-writes-only-a-log", $"#!/bin/sh\necho \"2026-12-10 10:00:00 INFO Nothing exported\" > \"{log}\"\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{doors}\"").WaitForExit();
            var repository = Sync("/any/module", doors);

            var output = repository.GetOutput("Alea");
            Assert.Contains("Information: Nothing exported", output);
            // Without DOORSData.csv the sync still relays the script's INFO log line, then reports
            // the missing file and aborts.
            Assert.Contains($"Error: File {Path.Combine(Path.GetTempPath(), "DOORSData.csv")} is not existing. ", output);
            Assert.Contains("Error: DOORS synchronization aborted.", output);
        }
    }
}
