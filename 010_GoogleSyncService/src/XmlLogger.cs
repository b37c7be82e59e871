/*
 * Writes a sync log as indented XML to a timestamped file, or does nothing when built with debug
 * false. Each public method forwards to an XmlWriter only in debug mode, so callers never check
 * the flag. Creating a logger deletes earlier non-error logs, and Close renames the file with an
 * -error suffix once WriteException has run. As a result, only the logs of failed runs build up
 * over time.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using System.IO;

namespace GoogleSyncService
{
    public class XmlLogger
    {
        private string logfile;
        private XmlWriter logger;

        private Stream xmlFile;

        /// <summary>
        /// Set by WriteException; Close checks it to decide on the rename.
        /// </summary>
        private bool includesException = false;
        private bool debug = true;

        /// <summary>
        /// With debug false nothing is created: logger, xmlFile and logfile stay null, and the
        /// guard in every method keeps them from being touched.
        /// </summary>
        public XmlLogger(bool debug)
        {
            this.debug = debug;

            if (debug)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";

                // Old logs are removed before the new file exists, so the new file is never among
                // those deleted.
                deleteOldLogFiles();
                logfile = getLogFileName();

                // FileMode.Create truncates an existing file, so two loggers started in the same
                // second share one name. An IOException here escapes the constructor, and
                // startLogger catches it.
                xmlFile = new FileStream(logfile, FileMode.Create);

               

                logger = XmlWriter.Create(xmlFile, settings);

            }
        }

        private void deleteOldLogFiles()
        {
            // Set folder path
            string commonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string logFolder = System.IO.Path.Combine(commonAppPath, "talbelio\\Pimero\\5.5");
            logFolder = System.IO.Path.Combine(logFolder, "GoogleSyncServiceLogs");

            DirectoryInfo d = new DirectoryInfo(logFolder);
            if (!d.Exists)
            {
                return;
            }
            FileInfo[] Files = d.GetFiles("log_*.xml", SearchOption.TopDirectoryOnly);

            for (int i = 0; i < Files.Length;i++ )
            {
                // Files whose name contains error, such as those renamed by Close, are kept.
                if (!Files[i].Name.Contains("error"))
                {
                    Files[i].Delete();
                }
            }
        }

        private string getLogFileName()
        {
            // Set folder path
            string commonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string logFolder = System.IO.Path.Combine(commonAppPath, "talbelio\\Pimero\\5.5");
            logFolder = System.IO.Path.Combine(logFolder, "GoogleSyncServiceLogs");

            // Check if folder exists, otherwise create folder
            if (!System.IO.Directory.Exists(logFolder))
            {
                System.IO.Directory.CreateDirectory(logFolder);
            }

            // Path file
            string logFileName = "log_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second + ".xml";
            // Date and time parts are not zero-padded, so month 3 and minute 7 appear as 3 and 7,
            // and the names may not sort in time order.
            return System.IO.Path.Combine(logFolder, logFileName);
        }

        public void WriteStartDocument(bool standalone)
        {
            if (debug)
            {
                logger.WriteStartDocument(standalone);
            }
        }

        public void WriteEndDocument()
        {
            if (debug)
            {
                logger.WriteEndDocument();
            }
        }

        public void WriteStartElement(string localname)
        {
            if (debug)
            {
                logger.WriteStartElement(localname);
            }
        }

        public void WriteEndElement()
        {
            if (debug)
            {
                logger.WriteEndElement();
            }
        }

        public void WriteElementString(string localname, string value)
        {
            if (debug)
            {
                logger.WriteElementString(localname, value);
            }
        }

        public void Flush()
        {
            if (debug)
            {
                logger.Flush();
            }
        }

        public void Close()
        {
            if (debug)
            {
                // The writer is closed before the stream so buffered XML reaches the file, and
                // both are closed before the move, which needs the file released.
                logger.Close();

                xmlFile.Close();

                if (includesException)
                {
                    File.Move(logfile, logfile.Replace(".xml", "-error.xml"));
                }
            }
        }

        public void WriteException(Exception ex)
        {
            if (debug)
            {
                includesException = true;
                // Writes one EXCEPTION element with type, message and stack at the current nesting
                // point, for example inside an open ApptsFolder element.
                logger.WriteStartElement("EXCEPTION");
                logger.WriteElementString("TYPE", ex.GetType().ToString());
                logger.WriteElementString("MESSAGE", ex.Message);
                logger.WriteElementString("STACK", ex.StackTrace);
                logger.WriteEndElement();
            }
        }

        public void writedtCompare(DataTable dtCompare)
        {
            if (debug)
            {
                logger.WriteStartElement("dtCompare");
                foreach (DataRow row in dtCompare.Rows)
                {
                    logger.WriteStartElement("dtCompareRow");
                    for (int i = 0; i < row.ItemArray.Count(); i++)
                    {
                        // Each column becomes a child element named after the column;
                        // concatenating with an empty string turns null and DBNull into empty
                        // text.
                        logger.WriteElementString(dtCompare.Columns[i].ColumnName, "" + row.ItemArray[i]);
                    }
                    logger.WriteEndElement();
                }
                logger.WriteEndElement();
            }
        }
    }
}
