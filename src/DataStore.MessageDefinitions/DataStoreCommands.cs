/*
 * Plain message classes for a DICOM server: command markers that carry no data beyond a static
 * string tag in Msg, and payload classes whose get/set properties hold settings, counts, status
 * rows and send results. Almost nothing here has behaviour. Two status messages build DataTable
 * schemas in their constructors, and DICOMInstance derives a storage path and sorts by SOP class
 * UID. StatusLine formats itself as one text line, and the send-request classes create a job Guid
 * per instance. Values are assigned after construction, and no type checks what it is given.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ValdaRix.Common.Logger;

namespace ValdaRix.Messaging.DicomServer
{
    #region  Messaging

    /// <summary>
    /// Command marker with no instance state: the receiver can tell it apart by its type or by
    /// comparing the static Msg tag, so only the tag text and the type name matter.
    /// </summary>
    public class StartNetworkQueue
    {

        public StartNetworkQueue()
        {
        }

        /// <summary>
        /// Static readonly, so the tag is set once when the type is initialised and cannot be
        /// reassigned; every instance shares the same string.
        /// </summary>
        public static readonly string Msg = "StartNetworkQueue";
    }

    public class StopNetworkQueue
    {

        public StopNetworkQueue()
        {
        }

        public static readonly string Msg = "StopNetworkQueue";
    }
    public class StopDicomInstanceQueue
    {

        public StopDicomInstanceQueue()
        {
        }

        public static readonly string Msg = "StopDicomInstanceQueue";
    }
    /// <summary>
    /// Marker like the others; the Msg text matches the class name here, which is not true of every
    /// marker in this file.
    /// </summary>
    public class RebuildDataBaseCommand
    {

        public RebuildDataBaseCommand()
        {
        }

        public static readonly string Msg = "RebuildDataBaseCommand";
    }

    public class BuildCompleteCommand
    {

        public BuildCompleteCommand()
        {
        }

        /// <summary>
        /// The tag drops the word Command, so code matching on Msg must use "BuildComplete", not
        /// the class name.
        /// </summary>
        public static readonly string Msg = "BuildComplete";
    }
    public class OpenNetworkStatusPortal
    {

        public OpenNetworkStatusPortal()
        {
        }

        public static readonly string Msg = "OpenNetworkStatusPortal";
    }
    public class CloseNetworkStatusPortal
    {

        public CloseNetworkStatusPortal()
        {
        }

        public static readonly string Msg = "CloseNetworkStatusPortal";
    }

    public class NetworkStatusCommand
    {

        public NetworkStatusCommand()
        {
        }

        /// <summary>
        /// As with BuildComplete, the tag text is shorter than the class name.
        /// </summary>
        public static readonly string Msg = "NetworkStatus";
    }

    public class NetworkStatusCommandForASP
    {

        public NetworkStatusCommandForASP()
        {
        }

        /// <summary>
        /// Separate marker and tag from NetworkStatusCommand, so the two requests can be told apart
        /// even though neither carries data.
        /// </summary>
        public static readonly string Msg = "NetworkStatusForASP";
    }

    public class NetworkQueueDeleteAllCommand
    {

        public NetworkQueueDeleteAllCommand()
        {
        }

        /// <summary>
        /// The tag contains a space, so comparisons against it must match the exact text, including
        /// the space.
        /// </summary>
        public static readonly string Msg = "Delete All";
    }

    public class NetworkQueueDeleteAllConnections
    {

        public NetworkQueueDeleteAllConnections()
        {
        }

        /// <summary>
        /// Distinct from "Delete All" only by the extra word, so an exact string comparison is
        /// needed to tell the two apart.
        /// </summary>
        public static readonly string Msg = "Delete All Connections";
    }

    /// <summary>
    /// Identifies one entry by RowID. The field has no initialiser, so an instance sent without
    /// setting RowID carries 0.
    /// </summary>
    public class NetworkQueueDeleteConnection
    {
        private int _rowID;
        public int RowID
        {
            get { return _rowID; }
            set { _rowID = value; }
        }
        public NetworkQueueDeleteConnection()
        {

        }

        public static readonly string Msg = "Delete Connection";
    }
    /// <summary>
    /// Same shape as NetworkQueueDeleteConnection but with its own tag. Despite the plural tag, it
    /// holds a single RowID, which defaults to 0 when unset.
    /// </summary>
    public class NetworkQueueDeleteRowCommand
    {
        private int _rowID;
        public int RowID
        {
            get { return _rowID; }
            set { _rowID = value; }
        }
        
        public NetworkQueueDeleteRowCommand()
        {

        }

        public static readonly string Msg = "Delete Rows";
    }
    
    /// <summary>
    /// Carries the level as a bare int with no Msg tag, unlike LogLevel below, which uses the
    /// logger's LogMessageType enum.
    /// </summary>
    public class DICOMLogLevel
    {
        private int _level;
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public DICOMLogLevel()
        {

        }
    }

    /// <summary>
    /// Payload holding one error text. ErrorMsg has no initialiser, so it is null rather than empty
    /// until assigned.
    /// </summary>
    public class LicenseErrorMsg
    {
        private string _errorMsg;
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        public LicenseErrorMsg()
        {

        }
    }

    /// <summary>
    /// Wraps a DCSLog.LogMessageType. The constructor that takes a level sets it directly; the
    /// parameterless one leaves it at the enum's zero value.
    /// </summary>
    public class LogLevel
    {

        private ValdaRix.Common.Logger.DCSLog.LogMessageType _level;
        public ValdaRix.Common.Logger.DCSLog.LogMessageType Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public LogLevel(ValdaRix.Common.Logger.DCSLog.LogMessageType lev)
        {
            _level = lev;
        }

        public LogLevel()
        {
        }
    }

    /// <summary>
    /// Holds a connection table whose schema the constructor builds, so every new instance starts
    /// with an empty table of four columns and a primary key.
    /// </summary>
    public class ConnectionStatusMessage
    {
        private DataTable _connectionStatusDataTable;
        public DataTable ConnectionStatusDataTable
        {
            get { return _connectionStatusDataTable; }
            set { _connectionStatusDataTable = value; }
        }

        /// <summary>
        /// Building the schema here means a receiver can add rows without defining columns, as long
        /// as it uses the column names given below.
        /// </summary>
        public ConnectionStatusMessage()
        {
            ConnectionStatusDataTable = new DataTable("ConnectionStatusDataTable");

            // Type.GetType resolves the core type names to the same types as typeof(int),
            // typeof(string) and so on. ColumnName is what rows are indexed by; Caption is only
            // display text.
            DataColumn dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.Int32");
            dColumn.ColumnName = "ConnectionCode";
            dColumn.Caption = "Code";
            // A DataColumn marked ReadOnly accepts a value when its row is first added but rejects
            // changes once the row is in the table. An update therefore has to remove and re-add
            // the row.
            dColumn.ReadOnly = true;
            // Unique plus the primary key set below means adding a second row with the same
            // ConnectionCode throws a ConstraintException instead of creating a duplicate.
            dColumn.Unique = true;
            dColumn.AutoIncrement = false;
            this.ConnectionStatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "ConnectionStatus";
            dColumn.Caption = "Status";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.ConnectionStatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "AETitle";
            dColumn.Caption = "AETitle";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.ConnectionStatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            // Unlike the status table in NetworkStatusMessage, LastActive here is typed DateTime,
            // so rows take a DateTime value rather than preformatted text.
            dColumn.DataType = System.Type.GetType("System.DateTime");
            dColumn.ColumnName = "LastActive";
            dColumn.Caption = "Last Active";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.ConnectionStatusDataTable.Columns.Add(dColumn);

            // Setting the primary key lets a receiver look up a row with Rows.Find(code), and it
            // also makes ConnectionCode non-nullable.
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = ConnectionStatusDataTable.Columns["ConnectionCode"];
            ConnectionStatusDataTable.PrimaryKey = PrimaryKeyColumns;
        }

    }

    /// <summary>
    /// Schema for the per-connection status grid, built in the constructor as in
    /// ConnectionStatusMessage: 13 read-only columns keyed on CtnID.
    /// </summary>
    public class NetworkStatusMessage
    {
        private DataTable _statusDataTable;
        public DataTable StatusDataTable
        {
            get { return _statusDataTable; }
            set { _statusDataTable = value; }
        }

        public NetworkStatusMessage()
        {
            // All columns are ReadOnly, so as with the connection table, rows are written once on
            // add and replaced rather than edited.
            StatusDataTable = new DataTable("NetworkStatusDataTable");

            // CtnID is unique and becomes the primary key below, so adding two rows with the same
            // id throws.
            DataColumn dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.Int32");
            dColumn.ColumnName = "CtnID";
            dColumn.Caption = "CtnID";
            dColumn.ReadOnly = true;
            dColumn.Unique = true;
            dColumn.AutoIncrement = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "Status";
            dColumn.Caption = "Status";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "Direction";
            dColumn.Caption = "Direction";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "AETitle";
            dColumn.Caption = "AETitle";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "PatientID";
            dColumn.Caption = "PatientID";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "PatientName";
            dColumn.Caption = "Name";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "StudyDate";
            dColumn.Caption = "Study Date";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            // Started and LastActive are strings in this table, so any DateTime, such as
            // StatusLine.Started, must be formatted to text before it is stored.
            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "Started";
            dColumn.Caption = "Started";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "LastActive";
            dColumn.Caption = "Last Active";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            // SeriesCount, InstanceCount and Port are Int32 columns. A DataTable converts assigned
            // values to the column type, so a long such as StatusLine.Port must fit in Int32
            // range.
            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.Int32");
            dColumn.ColumnName = "SeriesCount";
            dColumn.Caption = "Series";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.Int32");
            dColumn.ColumnName = "InstanceCount";
            dColumn.Caption = "Instances";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.Int32");
            dColumn.ColumnName = "Port";
            dColumn.Caption = "Port";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType("System.String");
            dColumn.ColumnName = "CalledAETitle";
            dColumn.Caption = "Called AE";
            dColumn.AutoIncrement = false;
            dColumn.ReadOnly = true;
            dColumn.Unique = false;
            this.StatusDataTable.Columns.Add(dColumn);

            // Keying on CtnID allows Rows.Find(id) to locate a line for replacement.
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = StatusDataTable.Columns["CtnID"];
            StatusDataTable.PrimaryKey = PrimaryKeyColumns;
        }

    }

    /// <summary>
    /// Describes a connect or disconnect event: bConnect starts true, so an instance reports a
    /// connection unless it is set to false. TimeStamp starts at DateTime.MinValue until assigned.
    /// </summary>
    public class ConnectionMessage
    {
        private string _aeTitle = "";
        private int _hashCode;
        private DateTime _timeStamp;
        private bool _bconnect = true;

        /// <summary>
        /// A plain settable int; nothing here computes it or ties it to GetHashCode.
        /// </summary>
        public int HashCode
        {
            get { return _hashCode; }
            set { _hashCode = value; }
        }

        public string AETitle
        {
            get { return _aeTitle; }
            set { _aeTitle = value; }
        }
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        public bool bConnect
        {
            get { return _bconnect; }
            set { _bconnect = value; }
        }


    }

    /// <summary>
    /// Marker with its own tag, separate from ConnectionStatusCommand, so the two connection-status
    /// requests can be routed apart.
    /// </summary>
    public class ConnectionStatusCommandForASP
    {
        public ConnectionStatusCommandForASP()
        {
        }

        public static readonly string Msg = "ConnectionStatusCommandForASP";
    }

    public class ConnectionStatusCommand
    {
        public ConnectionStatusCommand()
        {
        }

        public static readonly string Msg = "ConnectionStatusCommand";
    }

    /// <summary>
    /// Reply payload with a single count. The parameterless constructor leaves ConnectionCount at
    /// 0.
    /// </summary>
    public class ConnectionStatus
    {

        private int _ConnectionCount;
        public int ConnectionCount
        {
            get { return _ConnectionCount; }
            set { _ConnectionCount = value; }
        }

        public ConnectionStatus(int count)
        {
            _ConnectionCount = count;
        }

        public ConnectionStatus()
        {
        }
    }

    public class ServerSettingsCommand
    {

        public ServerSettingsCommand()
        {
        }

        /// <summary>
        /// This tag field is named msg in lower case, so code that reads Msg on the other markers
        /// must use msg for this type.
        /// </summary>
        public static readonly string msg = "ServerSettingsCommand";
    }

    /// <summary>
    /// The two-argument constructor fills both values. The parameterless one leaves AE_Title null
    /// and Port 0.
    /// </summary>
    public class ServerSettings
    {

        private string _AE_Title;
        private int _Port;

        public string AE_Title
        {
            get { return _AE_Title; }
            set { _AE_Title = value; }
        }

        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        public ServerSettings(string AE, int port)
        {
            _AE_Title = AE;
            _Port = port;
        }

        public ServerSettings()
        {
        }
    }

    /// <summary>
    /// Describes one received or stored instance. Most string fields start as empty strings, so
    /// FileName's empty-path test holds for a new instance. ConnectionCode defaults to 0 and
    /// ReceivedDateTime to DateTime.MinValue.
    /// </summary>
    public class DICOMInstance : IComparable
    {
        private string _studyuid = "";
        private string _seriesuid = "";
        private string _instanceuid = "";
        private string _SOPClassUID = string.Empty;
        private string _AETitle = "";
        private string _CalledAETitle = "";
        private string _patientID = "";
        private string _patientName = "";
        private string _studyDate = "";
        private int _connectioncode;
        private bool _isduplicate;
        private string _direction = "";
        private string _fullpathName = "";
        private bool _isRebuild;
        private string _accessionNumber = "";
        private long _localPort;

        private DateTime _receivedDateTime;
        private bool _isStudyComplete;

        public string accessionNumber
        {
            get { return _accessionNumber; }
            set { _accessionNumber = value; }
        }
        public bool IsStudyComplete
        {
            get { return _isStudyComplete; }
            set { _isStudyComplete = value; }
        }

        public long LocalPort
        {
            get { return _localPort; }
            set { _localPort = value; }
        }

        public bool IsRebuild
        {
            get { return _isRebuild; }
            set { _isRebuild = value; }
        }

        public string FullPathName
        {
            get { return _fullpathName; }
            set { _fullpathName = value; }
        }

        public string Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public DateTime ReceivedDateTime
        {
            get { return _receivedDateTime; }
            set { _receivedDateTime = value; }
        }


        public string PatientID
        {
            get { return _patientID; }
            set { _patientID = value; }
        }
        public string PatientName
        {
            get { return _patientName; }
            set { _patientName = value; }
        }

        public string StudyDate
        {
            get { return _studyDate; }
            set { _studyDate = value; }
        }

        public string AETitle
        {
            get { return _AETitle; }
            set { _AETitle = value; }
        }

        public string CalledAETitle
        {
            get { return _CalledAETitle; }
            set { _CalledAETitle = value; }
        }

        public int ConnectionCode
        {
            get { return _connectioncode; }
            set { _connectioncode = value; }
        }

        public string StudyUID
        {
            get { return _studyuid; }
            set { _studyuid = value; }
        }

        public string SeriesUID
        {
            get { return _seriesuid; }
            set { _seriesuid = value; }
        }

        public string InstanceUID
        {
            get { return _instanceuid; }
            set { _instanceuid = value; }
        }

        public string SOPClassUID
        {
            get { return _SOPClassUID; }
            set { _SOPClassUID = value; }
        }

        public bool IsDuplicate
        {
            get { return _isduplicate; }
            set { _isduplicate = value; }
        }

        /// <summary>
        /// Returns FullPathName when it is set; otherwise it builds the path from the three UIDs
        /// under BasePath.
        /// </summary>
        public string FileName(string BasePath)
        {
            // String equality with "" is false for null, so a FullPathName set to null takes the
            // else branch and the method returns null.
            if (FullPathName == "")
            {
                return (BasePath + "\\" + StudyUID + "\\" + SeriesUID + "\\" + InstanceUID + ".dcm");
            }
            else
            {
                return FullPathName;
            }
        }


        /// <summary>
        /// Explicit interface implementation, so it is reached only through IComparable, as when
        /// List.Sort or Array.Sort uses the default comparer. Sorting therefore groups instances by
        /// SOP class UID.
        /// </summary>
        int IComparable.CompareTo(object other)
        {

            // A null argument makes this instance compare greater, so nulls sort first.
            if (other == null)
            {
                return 1;
            }

            // The direct cast throws InvalidCastException if other is not a DICOMInstance.
            DICOMInstance dcmInstance = (DICOMInstance)other;
            // String.Compare is culture-sensitive and case-sensitive, and it treats a null UID as
            // less than any string. Equal UIDs return 0, and List.Sort is not stable, so the order
            // within one SOP class is not guaranteed.
            return String.Compare(this._SOPClassUID, dcmInstance.SOPClassUID);

        }
    }

    /// <summary>
    /// Base payload for study events. Its string fields start empty, and Completed and HasError
    /// start false; the two derived types add nothing, so the type alone carries the meaning.
    /// </summary>
    public class StudyMsg
    {
        private string _patientID = "";
        private string _StudyUID = "";
        private string _SeriesUID = "";
        private string _InstanceUID = "";
        private string _SendingAETitle = "";
        private string _ReceivingAETitle = "";
        private bool _completed;
        private bool _hasError;

        public bool HasError
        {
            get { return _hasError; }
            set { _hasError = value; }
        }

        public bool Completed
        {
            get { return _completed; }
            set { _completed = value; }
        }

        public string PatientID
        {
            get { return _patientID; }
            set { _patientID = value; }
        }

        public string StudyUID
        {
            get { return _StudyUID; }
            set { _StudyUID = value; }
        }

        public string SeriesUID
        {
            get { return _SeriesUID; }
            set { _SeriesUID = value; }
        }

        public string InstanceUID
        {
            get { return _InstanceUID; }
            set { _InstanceUID = value; }
        }

        public string SendingAETitle
        {
            get { return _SendingAETitle; }
            set { _SendingAETitle = value; }
        }

        public string ReceivingAETitle
        {
            get { return _ReceivingAETitle; }
            set { _ReceivingAETitle = value; }
        }

    }

    /// <summary>
    /// Same fields as StudyMsg; a receiver tells completion from start by the runtime type.
    /// </summary>
    public class StudyCompleteMsg : StudyMsg
    {
        public StudyCompleteMsg()
        {
        }
    }

    /// <summary>
    /// Counterpart of StudyCompleteMsg, also with no extra state.
    /// </summary>
    public class StudyStartedMsg : StudyMsg
    {
        public StudyStartedMsg()
        {
        }
    }

    public class CacheInfoCommand
    {
        public CacheInfoCommand()
        {
        }

        public static readonly string Msg = "CacheInfoCommand";
    }

    /// <summary>
    /// Reply holding three cache counts, each 0 until assigned.
    /// </summary>
    public class CacheInfo
    {

        private int _ImageCacheCount;
        private int _SeriesCacheCount;
        private int _StudyCacheCount;

        public int ImageCacheCount
        {
            get { return _ImageCacheCount; }
            set { _ImageCacheCount = value; }
        }

        public int SeriesCacheCount
        {
            get { return _SeriesCacheCount; }
            set { _SeriesCacheCount = value; }
        }

        public int StudyCacheCount
        {
            get { return _StudyCacheCount; }
            set { _StudyCacheCount = value; }
        }

        public CacheInfo()
        {
        }
    }

    public class ClearStatus
    {

        public ClearStatus()
        {
        }

        public static readonly string Msg = "ClearStatus";

    }
    /// <summary>
    /// One display row of connection activity. Its DateTime fields default to DateTime.MinValue,
    /// its counts and ids to 0, and most strings to "".
    /// </summary>
    public class StatusLine
    {

        public enum ConnectionActivity
        {
            ACTIVE,
            IDLE
        }

        /// <summary>
        /// New lines start IDLE; ACTIVE has to be set explicitly.
        /// </summary>
        private ConnectionActivity _status = ConnectionActivity.IDLE;
        private string _direction = "";
        private string _aETitle = "";
        private string _calledAETitle = "";
        private int _connectionHashCode;
        private bool _studyCompleteMsg;
        private string _patientName = "";
        private string _patientID = "";
        private string _studyDate = "";
        private DateTime _lastActive;
        private DateTime _started;
        private int _seriescount;
        private int _instancecount;
        private string _studyuid = "";
        /// <summary>
        /// HasSentStudyComplete, SentStudyComplete and StudyCompleteMsg are three independent
        /// flags; nothing in this class keeps them in step.
        /// </summary>
        private bool _hasSentStudyComplete;
        private long _port;
        private long _lineID;
        private string _accessionNumber = "";
        private bool _sentStudyComplete;

        public string accessionNumber
        {
            get { return _accessionNumber; }
            set { _accessionNumber = value; }
        }
        public bool SentStudyComplete
        {
            get { return _sentStudyComplete; }
            set { _sentStudyComplete = value; }
        }
        public ConnectionActivity Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public int ConnectionHashCode
        {
            get { return _connectionHashCode; }
            set { _connectionHashCode = value; }
        }

        public string Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public string AETitle
        {
            get { return _aETitle; }
            set { _aETitle = value; }
        }

        public string CalledAETitle
        {
            get { return _calledAETitle; }
            set { _calledAETitle = value; }
        }

        public bool StudyCompleteMsg
        {
            get { return _studyCompleteMsg; }
            set { _studyCompleteMsg = value; }
        }

        public string PatientName
        {
            get { return _patientName; }
            set { _patientName = value; }
        }

        public string PatientID
        {
            get { return _patientID; }
            set { _patientID = value; }
        }

        public string StudyDate
        {
            get { return _studyDate; }
            set { _studyDate = value; }
        }

        public DateTime LastActive
        {
            get { return _lastActive; }
            set { _lastActive = value; }
        }

        public DateTime Started
        {
            get { return _started; }
            set { _started = value; }
        }

        public int SeriesCount
        {
            get { return _seriescount; }
            set { _seriescount = value; }
        }

        public int InstanceCount
        {
            get { return _instancecount; }
            set { _instancecount = value; }
        }

        public string StudyUID
        {
            get { return _studyuid; }
            set { _studyuid = value; }
        }

        public long LineID
        {
            get { return _lineID; }
            set { _lineID = value; }
        }

        public long Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public bool HasSentStudyComplete
        {
            get { return _hasSentStudyComplete; }
            set { _hasSentStudyComplete = value; }
        }

        /// <summary>
        /// Builds a one-line summary from a subset of the fields. Direction, Port, StudyUID,
        /// ConnectionHashCode, accessionNumber and the three flags are left out.
        /// </summary>
        public override string ToString()
        {
            // Status is printed as "Active" only for ACTIVE; any other value prints "Idle".
            // Started and LastActive use DateTime.ToString, so their text follows the current
            // culture.
            return string.Format("Stat: {0}, AETitle: {1}, ID: {2}, Name: {3}, Date: {4}, Started: {5}, LastActive: {6}, Series: {7}, Instances: {8}, Line: {9}, CalledAETitle: {10}",
                Status.Equals(ConnectionActivity.ACTIVE) ? "Active" : "Idle",
                AETitle, PatientID, PatientName, StudyDate, Started.ToString(), LastActive.ToString(), SeriesCount, InstanceCount, LineID, CalledAETitle);
        }
    }

    public class ClearAllCommand
    {
        public ClearAllCommand()
        {
        }

        public static readonly string Msg = "ClearAllCommand";
    }

    /// <summary>
    /// Holds a transfer syntax string, which is null until assigned.
    /// </summary>
    public class ReceiveTransferSyntax
    {
        private string _transfersyntax;

        public string TransferSyntax
        {
            get { return _transfersyntax; }
            set { _transfersyntax = value; }
        }

        public ReceiveTransferSyntax()
        {
        }
    }

    /// <summary>
    /// Result of a send job. Status is a bare int with no meanings defined here, and the job id
    /// must be assigned to match a job.
    /// </summary>
    public class DICOMSendResultJobComplete
    {
        private int _status;
        /// <summary>
        /// Not a generated id: it holds whatever the parameterless Guid constructor yields until
        /// JobGuid is set, unlike DICOMSendRequest, which calls Guid.NewGuid.
        /// </summary>
        private Guid _JobGuid = new Guid();
        public DICOMSendResultJobComplete()
        {

        }


        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public Guid JobGuid
        {
            get { return _JobGuid; }
            set { _JobGuid = value; }
        }

        public static readonly string Msg = "DICOMSendJobComplete";

    }

    /// <summary>
    /// Same fields as DICOMSendResultJobComplete but with its own Msg tag, so the two messages
    /// share a shape and differ only in meaning.
    /// </summary>
    public class DICOMSendJobCancel
    {

        private int _status;
        private Guid _JobGuid = new Guid();

        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public Guid JobGuid
        {
            get { return _JobGuid; }
            set { _JobGuid = value; }
        }

        public DICOMSendJobCancel()
        {

        }

        public static readonly string Msg = "DICOMSendJobCancel";

    }

    /// <summary>
    /// Per-study progress of a send. Nothing here keeps the three counters consistent with one
    /// another or with FailedInstances.Count.
    /// </summary>
    public class DICOMStudySendResult
    {
        private string _StudyUID;
        private int _NumberCompleted;
        private int _NumberFailed;
        private int _NumberRemaining;
        private Guid _JobGuid = new Guid();
        private List<String> _FailedInstances;
        private int _Status;


        /// <summary>
        /// Zeroes the counters explicitly and creates the failure list, so a receiver can add to
        /// FailedInstances without a null check unless the setter later replaces it with null.
        /// StudyUID stays null.
        /// </summary>
        public DICOMStudySendResult()
        {
            _NumberCompleted = 0;
            _NumberFailed = 0;
            _NumberRemaining = 0;
            _Status = 0;
            _FailedInstances = new List<string>();
        }


        public string StudyUID
        {
            get { return _StudyUID; }
            set { _StudyUID = value; }
        }
        public Guid JobGuid
        {
            get { return _JobGuid; }
            set { _JobGuid = value; }
        }
        public int NumberCompleted
        {
            get { return _NumberCompleted; }
            set { _NumberCompleted = value; }
        }
        public int NumberFailed
        {
            get { return _NumberFailed; }
            set { _NumberFailed = value; }
        }
        public int NumberRemaining
        {
            get { return _NumberRemaining; }
            set { _NumberRemaining = value; }
        }
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public List<string> FailedInstances
        {
            get { return _FailedInstances; }
            set { _FailedInstances = value; }
        }

    }

    /// <summary>
    /// Common settings for outgoing sends. The fields are protected, so derived requests can change
    /// them directly as well as through the properties.
    /// </summary>
    public class DICOMSendRequest
    {
        protected bool _sendResultMessage;
        protected string _resultQueueName;
        protected bool _sendProgressMessages;
        protected string _destinationAETitle;
        protected string _sourceAETitle;
        protected string _hostAddress;
        protected int _port;
        protected Guid _DICOMSendRequestjobHandle;

        /// <summary>
        /// Defaults: a result message is requested, progress messages are not, strings are empty
        /// and Port is 0, so the destination must be filled in before use.
        /// </summary>
        public DICOMSendRequest()
        {
            _sendResultMessage = true;
            _resultQueueName = "";
            _sendProgressMessages = false;
            _destinationAETitle = "";
            _sourceAETitle = "";
            _hostAddress = "";
            _port = 0;
            // Each request gets a fresh Guid.NewGuid at construction, which gives every instance
            // its own handle.
            _DICOMSendRequestjobHandle = Guid.NewGuid();
        }
        public bool SendResultMessage { get { return _sendResultMessage; } set { _sendResultMessage = value; } }
        public string ResultQueueName { get { return _resultQueueName; } set { _resultQueueName = value; } }
        public bool SendProgressMessages { get { return _sendProgressMessages; } set { _sendProgressMessages = value; } }
        public string DestinationAETitle { get { return _destinationAETitle; } set { _destinationAETitle = value; } }
        public string SourceAETitle { get { return _sourceAETitle; } set { _sourceAETitle = value; } }
        public string HostAddress { get { return _hostAddress; } set { _hostAddress = value; } }
        public int Port { get { return _port; } set { _port = value; } }
        /// <summary>
        /// Get-only property, so outside code cannot change the handle after construction; only
        /// this class or a subclass can, through the protected field.
        /// </summary>
        public Guid DICOMSendRequestjobHandle { get { return _DICOMSendRequestjobHandle; } }

    }

    /// <summary>
    /// Study-level send request. StudyInstanceUIDList is null until assigned.
    /// </summary>
    public class StudySendRequest : DICOMSendRequest
    {

        private Guid _JobHandle;
        private List<string> _studyInstanceUIDList;

        public Guid JobHandle
        {
            get { return _JobHandle; }
            set { _JobHandle = value; }
        }

        public List<string> StudyInstanceUIDList
        {
            get { return _studyInstanceUIDList; }
            set { _studyInstanceUIDList = value; }
        }


        /// <summary>
        /// The base constructor runs first, so the generated handle already exists when it is
        /// copied here.
        /// </summary>
        public StudySendRequest()
        {
            // JobHandle starts equal to DICOMSendRequestjobHandle, but it has its own setter; once
            // assigned, the two can differ.
            _JobHandle = DICOMSendRequestjobHandle;
        }

    }

    /// <summary>
    /// Series-level send request. Unlike StudySendRequest, it adds no separate JobHandle and relies
    /// on the base handle.
    /// </summary>
    public class SeriesSendRequest : DICOMSendRequest
    {
        private string _studyInstanceUID = "";
        private List<string> _seriesInstanceUIDList;

        public string StudyInstanceUID
        {
            get { return _studyInstanceUID; }
            set { _studyInstanceUID = value; }
        }

        /// <summary>
        /// The public property name begins with an underscore; callers must use
        /// _SeriesInstanceUIDList. The list is null until set.
        /// </summary>
        public List<string> _SeriesInstanceUIDList
        {
            get { return _seriesInstanceUIDList; }
            set { _seriesInstanceUIDList = value; }
        }


        public SeriesSendRequest()
        {

        }

    }

    /// <summary>
    /// Names one study by StudyInstanceUID, which starts empty. There is no Msg tag, so the type
    /// itself identifies the request.
    /// </summary>
    public class DeleteStudy
    {
        private string _StudyInstanceUID = "";

        public string StudyInstanceUID
        {
            get { return _StudyInstanceUID; }
            set { _StudyInstanceUID = value; }
        }

        public DeleteStudy()
        {

        }
    }

    /// <summary>
    /// Carries a Msg tag plus two strings, ExecutionPath and ResponseQueueName, both empty until
    /// set.
    /// </summary>
    public class GetServerExecutionPath
    {

        private string _executionPath = "";
        private string _responseQueueName = "";

        public string ExecutionPath
        {
            get { return _executionPath; }
            set { _executionPath = value; }
        }

        public string ResponseQueueName
        {
            get { return _responseQueueName; }
            set { _responseQueueName = value; }
        }

        public GetServerExecutionPath()
        {
        }

        public static readonly string Msg = "GetServerExecutionPath";

    }

    /// <summary>
    /// Names one series within a study; both UIDs start empty and there is no Msg tag.
    /// </summary>
    public class DeleteSeries
    {
        private string _StudyInstanceUID = "";
        private string _SeriesInstanceUID = "";

        public string StudyInstanceUID
        {
            get { return _StudyInstanceUID; }
            set { _StudyInstanceUID = value; }
        }
        public string SeriesInstanceUID
        {
            get { return _SeriesInstanceUID; }
            set { _SeriesInstanceUID = value; }
        }

        public DeleteSeries()
        {

        }
    }

    /// <summary>
    /// Data-free request identified only by its type; unlike the markers above, it has no Msg
    /// string.
    /// </summary>
    public class DeleteAllStudies
    {
        public DeleteAllStudies()
        {

        }
    }

    public class MergeCacheRefresh
    {
        public MergeCacheRefresh()
        {
        }

        /// <summary>
        /// Tag for a marker that, like the others, carries no data.
        /// </summary>
        public static readonly string Msg = "MergeCacheRefresh";
    }

    #endregion
}
