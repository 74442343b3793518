using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace PrepareFilesForProcessing
{
    public static partial class PrepareFiles
    {
        // Writes one metadata row for a saved attachment (values from GetVariables); true when it changed
        // the profile file (the backup flag cleared).
        internal static bool WriteMetadata(ProcessingSettings settings, Dictionary<string, string> values)
        {
            bool profileChanged = false;
            string file = "";
            try
            {
                string extension = "." + settings.MetadataType.ToLower();
                if (settings.CreateSingleMetadata)
                {
                    string savedPath = values["%PATH%"];
                    file = Path.Combine(Path.GetDirectoryName(savedPath), Path.GetFileNameWithoutExtension(savedPath) + extension);
                    // an attachment of the metadata type keeps its own content: "figures.csv" gets "figures.csv.csv"
                    if (String.Equals(Path.GetExtension(savedPath), extension, StringComparison.OrdinalIgnoreCase))
                        file = savedPath + extension;
                }
                else
                {
                    if (!Directory.Exists(settings.DestinationMetadataFolder))
                        Directory.CreateDirectory(settings.DestinationMetadataFolder);
                    file = Path.Combine(settings.DestinationMetadataFolder, settings.DestinationMetadataFilename + extension);
                    if (settings.MakeBackupExcel)
                    {
                        if (File.Exists(file))
                            File.Move(file, Path.Combine(settings.DestinationMetadataFolder, settings.DestinationMetadataFilename + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + extension));
                        settings.MakeBackupExcel = false;
                        ClearBackupFlag(settings.ProfilePath);
                        profileChanged = true;
                    }
                }

                List<string[]> rows = new List<string[]>();
                if (settings.AddColumnHeader && !File.Exists(file))
                    rows.Add(settings.MetadataVariables.ToArray());
                rows.Add(settings.MetadataVariables.Select(v => values.ContainsKey(v) ? values[v] : "").ToArray());

                switch (settings.MetadataType.ToUpper())
                {
                    case "CSV":
                        AppendCsv(file, rows);
                        break;
                    case "XML":
                        AppendXml(file, rows, settings.MetadataVariables);
                        break;
                    default:
                        AppendXls(file, rows);
                        break;
                }
            }
            catch (Exception ex)
            {
                // a metadata file that can't be written (e.g. open in Excel) does not stop the archiving
                Utils.WriteLog(transactionID, false, file + ";" + ex.Message, settings.DestinationLogFolder, settings.DestinationLogFilename, settings.CreateLog);
            }
            return profileChanged;
        }

        // Writes MakeBackupExcel="False" into the profile, leaving the rest of the file as it is.
        private static void ClearBackupFlag(string profilePath)
        {
            XmlDocument xd = LoadProfile(profilePath);
            xd.DocumentElement.SetAttribute("MakeBackupExcel", false.ToString());
            xd.Save(profilePath);
        }

        // An Excel 97-2003 workbook: the existing one is read back, the rows go below its last row on the first sheet.
        private static void AppendXls(string file, List<string[]> rows)
        {
            HSSFWorkbook workbook;
            if (File.Exists(file))
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    workbook = new HSSFWorkbook(stream);
            }
            else
                workbook = new HSSFWorkbook();
            ISheet sheet = workbook.NumberOfSheets > 0 ? workbook.GetSheetAt(0) : workbook.CreateSheet("Metadata");
            int rowIndex = sheet.PhysicalNumberOfRows > 0 ? sheet.LastRowNum + 1 : 0;
            foreach (string[] values in rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int i = 0; i < values.Length; i++)
                    row.CreateCell(i).SetCellValue(values[i]);
            }
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
                workbook.Write(stream);
        }

        // ';'-separated lines; a value holding ';', '"' or a line break is quoted, its quotes doubled.
        private static void AppendCsv(string file, List<string[]> rows)
        {
            StringBuilder text = new StringBuilder();
            foreach (string[] values in rows)
            {
                text.Append(String.Join(";", values.Select(v => v.IndexOfAny(new char[] { ';', '"', '\r', '\n' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v)));
                text.Append("\r\n");
            }
            File.AppendAllText(file, text.ToString(), Encoding.UTF8);
        }

        // <Metadata> holds a <Header> (when asked for; its children hold the tokens) and one <Row> per attachment.
        // A child is named after its token without the '%' signs, blanks made '_': %TO ALL% -> <TO_ALL>.
        private static void AppendXml(string file, List<string[]> rows, List<string> variables)
        {
            XmlDocument xd = new XmlDocument();
            if (File.Exists(file))
                xd.Load(file);
            else
            {
                xd.AppendChild(xd.CreateXmlDeclaration("1.0", "utf-8", null));
                xd.AppendChild(xd.CreateElement("Metadata"));
            }
            bool header = rows.Count > 1;
            foreach (string[] values in rows)
            {
                XmlElement row = xd.CreateElement(header ? "Header" : "Row");
                for (int i = 0; i < values.Length; i++)
                    row.AppendChild(xd.CreateElement(variables[i].Trim('%').Replace(' ', '_'))).InnerText = values[i];
                xd.DocumentElement.AppendChild(row);
                header = false;
            }
            xd.Save(file);
        }
    }
}
