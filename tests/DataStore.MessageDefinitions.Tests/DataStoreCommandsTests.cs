/*
 * Unit tests that pin the behavior of the message and data types in the assembly holding
 * StartNetworkQueue. They check that command message strings are unique and that the status tables
 * reject duplicate keys and read-only edits. They also check how instance file paths and sort
 * order are derived, the text of a status line, and that each send request gets its own job
 * handle.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace ValdaRix.Messaging.DicomServer.Tests
{
    public class DataStoreCommandsTests
    {
        [Fact]
        public void CommandMsgStringsAreDistinct()
        {
            List<string> msgs = new List<string>();
            // Every type in the assembly is scanned, and only those with a public field named Msg
            // or msg count; GetValue(null) reads that field as static.
            foreach (Type type in typeof(StartNetworkQueue).Assembly.GetTypes())
            {
                FieldInfo field = type.GetField("Msg") ?? type.GetField("msg");
                if (field != null)
                {
                    msgs.Add((string)field.GetValue(null));
                }
            }

            // Exactly 23 command types are expected, so adding or removing one means updating this
            // number; the HashSet check fails if any two share a string.
            Assert.Equal(23, msgs.Count);
            Assert.Equal(msgs.Count, new HashSet<string>(msgs).Count);
        }

        [Fact]
        public void ConnectionStatusTableKeysRowsByConnectionCode()
        {
            DataTable table = new ConnectionStatusMessage().ConnectionStatusDataTable;
            table.Rows.Add(7, "Connected", "CT_SCANNER", new DateTime(2026, 1, 2));
            table.Rows.Add(9, "Closed", "MR_SCANNER", new DateTime(2026, 1, 3));

            Assert.Equal("MR_SCANNER", table.Rows.Find(9)["AETitle"]);
            // Reusing key 7 violates the primary key even with other values, and the
            // ConnectionStatus column is read-only once the row is added.
            Assert.Throws<ConstraintException>(() => table.Rows.Add(7, "Connected", "OTHER", DateTime.Now));
            Assert.Throws<ReadOnlyException>(() => table.Rows.Find(7)["ConnectionStatus"] = "Closed");
        }

        [Fact]
        public void NetworkStatusTableKeysFullRowsByCtnID()
        {
            DataTable table = new NetworkStatusMessage().StatusDataTable;
            table.Rows.Add(3, "Active", "IN", "CT_SCANNER", "P1", "DOE^JANE", "20260102", "10:00", "10:05", 2, 40, 104, "ARCHIVE");

            DataRow row = table.Rows.Find(3);
            Assert.Equal("DOE^JANE", row["PatientName"]);
            Assert.Equal(40, row["InstanceCount"]);
            Assert.Equal("ARCHIVE", row["CalledAETitle"]);
            // Key 3 is already present, so the whole second row is rejected.
            Assert.Throws<ConstraintException>(() => table.Rows.Add(3, "Idle", "OUT", "MR", "P2", "ROE^JOHN", "20260103", "11:00", "11:05", 1, 1, 104, "ARCHIVE"));
        }

        [Fact]
        public void InstanceFileNameIsBuiltUnderBasePathUnlessFullPathIsSet()
        {
            DICOMInstance instance = new DICOMInstance();
            instance.StudyUID = "1.2";
            instance.SeriesUID = "1.2.3";
            instance.InstanceUID = "1.2.3.4";

            // The path joins the base, StudyUID, SeriesUID and InstanceUID plus .dcm with
            // backslashes; once FullPathName is set, FileName returns it unchanged.
            Assert.Equal("D:\\Store\\1.2\\1.2.3\\1.2.3.4.dcm", instance.FileName("D:\\Store"));
            instance.FullPathName = "E:\\Other\\image.dcm";
            Assert.Equal("E:\\Other\\image.dcm", instance.FileName("D:\\Store"));
        }

        [Fact]
        public void InstancesSortBySOPClassUID()
        {
            List<DICOMInstance> instances = new List<DICOMInstance>();
            foreach (string sopClass in new string[] { "1.2.840.10008.5.1.4.1.1.4", "1.2.840.10008.5.1.4.1.1.2", "1.2.840.10008.5.1.4.1.1.1" })
            {
                DICOMInstance instance = new DICOMInstance();
                instance.SOPClassUID = sopClass;
                instances.Add(instance);
            }

            instances.Sort();

            Assert.Equal("1.2.840.10008.5.1.4.1.1.1", instances[0].SOPClassUID);
            Assert.Equal("1.2.840.10008.5.1.4.1.1.4", instances[2].SOPClassUID);
            // Any instance sorts after null.
            Assert.True(((IComparable)instances[0]).CompareTo(null) > 0);
        }

        [Fact]
        public void StatusLineTextShowsActivityAndFields()
        {
            DateTime started = new DateTime(2026, 1, 2, 10, 0, 0);
            DateTime lastActive = new DateTime(2026, 1, 2, 10, 5, 0);
            StatusLine line = new StatusLine();
            line.Status = StatusLine.ConnectionActivity.ACTIVE;
            line.AETitle = "CT_SCANNER";
            line.PatientID = "P1";
            line.PatientName = "DOE^JANE";
            line.StudyDate = "20260102";
            line.Started = started;
            line.LastActive = lastActive;
            line.SeriesCount = 2;
            line.InstanceCount = 40;
            line.LineID = 5;
            line.CalledAETitle = "ARCHIVE";

            // The expected text uses the DateTime values' own ToString, so it holds under any
            // culture; a new StatusLine's default Status prints as Idle.
            Assert.Equal("Stat: Active, AETitle: CT_SCANNER, ID: P1, Name: DOE^JANE, Date: 20260102, Started: " + started
                + ", LastActive: " + lastActive + ", Series: 2, Instances: 40, Line: 5, CalledAETitle: ARCHIVE", line.ToString());
            Assert.StartsWith("Stat: Idle,", new StatusLine().ToString());
        }

        [Fact]
        public void EachStudySendRequestGetsItsOwnJobHandle()
        {
            StudySendRequest first = new StudySendRequest();
            StudySendRequest second = new StudySendRequest();

            // The two properties return the same handle, which is non-empty and differs between
            // instances.
            Assert.Equal(first.DICOMSendRequestjobHandle, first.JobHandle);
            Assert.NotEqual(Guid.Empty, first.JobHandle);
            Assert.NotEqual(first.JobHandle, second.JobHandle);
        }
    }
}
