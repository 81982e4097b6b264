/*
 * Builds sample status data for three inbound associations, copies it into the network and
 * connection status tables, then sorts sample instances and prints each step to the console. Each
 * StatusLine is filled in the first loop and read back in the second, so the table rows and the
 * console text come from the same objects.
 */
using System;
using System.Collections.Generic;
using ValdaRix.Common.Logger;
using ValdaRix.Messaging.DicomServer;

namespace StatusExample
{
    public class Program
    {
        public static void Main(string[] args)
        {
            List<StatusLine> lines = new List<StatusLine>();
            string[] aeTitles = new string[] { "CT_SCANNER", "MR_SCANNER", "US_CART" };
            for (int i = 0; i < aeTitles.Length; i++)
            {
                StatusLine line = new StatusLine();
                // The first two titles become ACTIVE and the third, US_CART, becomes IDLE.
                line.Status = i < 2 ? StatusLine.ConnectionActivity.ACTIVE : StatusLine.ConnectionActivity.IDLE;
                line.LineID = i + 1;
                line.Direction = "IN";
                line.AETitle = aeTitles[i];
                line.CalledAETitle = "ARCHIVE";
                line.PatientID = "P" + (i + 1);
                line.PatientName = "PATIENT^" + (i + 1);
                line.StudyDate = "20261210";
                line.Started = DateTime.Now.AddMinutes(-10);
                line.LastActive = DateTime.Now;
                line.SeriesCount = i + 1;
                // Gives 20, 40 and 60 instances for the three lines.
                line.InstanceCount = (i + 1) * 20;
                line.Port = 104;
                lines.Add(line);
            }

            NetworkStatusMessage network = new NetworkStatusMessage();
            foreach (StatusLine line in lines)
            {
                // Values go in the table's column order, with LineID first as the key; the IDs 1
                // to 3 are distinct, so no ConstraintException is raised.
                network.StatusDataTable.Rows.Add(line.LineID, line.Status.ToString(), line.Direction, line.AETitle, line.PatientID, line.PatientName,
                    line.StudyDate, line.Started.ToString(), line.LastActive.ToString(), line.SeriesCount, line.InstanceCount, line.Port, line.CalledAETitle);
                Console.WriteLine(line);
            }

            ConnectionStatusMessage connections = new ConnectionStatusMessage();
            // The connection code is the table key, so a second row with 101 or 102 would throw
            // ConstraintException.
            connections.ConnectionStatusDataTable.Rows.Add(101, "Connected", "CT_SCANNER", DateTime.Now);
            connections.ConnectionStatusDataTable.Rows.Add(102, "Connected", "MR_SCANNER", DateTime.Now);
            Console.WriteLine("Network status rows: " + network.StatusDataTable.Rows.Count);
            Console.WriteLine("Connection status rows: " + connections.ConnectionStatusDataTable.Rows.Count);

            List<DICOMInstance> instances = new List<DICOMInstance>();
            foreach (string sopClass in new string[] { "1.2.840.10008.5.1.4.1.1.4", "1.2.840.10008.5.1.4.1.1.2", "1.2.840.10008.5.1.4.1.1.1" })
            {
                DICOMInstance instance = new DICOMInstance();
                instance.SOPClassUID = sopClass;
                instance.StudyUID = "1.2.3";
                instance.SeriesUID = "1.2.3.4";
                instance.InstanceUID = sopClass + ".1";
                instances.Add(instance);
            }
            // DICOMInstance compares by SOPClassUID, so the class ending in .1 prints first and
            // the one ending in .4 prints last.
            instances.Sort();
            foreach (DICOMInstance instance in instances)
            {
                // With no FullPathName set, the path joins the base, StudyUID, SeriesUID and then
                // InstanceUID with .dcm, so each file lands under D:\DicomStore\1.2.3\1.2.3.4.
                Console.WriteLine(instance.SOPClassUID + " -> " + instance.FileName("D:\\DicomStore"));
            }

            LogLevel logLevel = new LogLevel(DCSLog.LogMessageType.Warning);
            Console.WriteLine("Log level: " + logLevel.Level);
        }
    }
}
