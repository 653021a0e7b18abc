/*
 * Builds report files for ledger records by filling text templates, held in static fields, with
 * values from the ledger, the settings stores and SQLite queries, then writing each result into a
 * per-group folder under the startup path. Each public Build method follows the same path: it
 * resolves the folder with GetDataFilePath, removes a plain file that occupies that path, creates
 * the directory, reads the record, and picks direction and label strings from the sign of a value.
 * It then composes the file name, replaces placeholders one at a time, inserts the footer from
 * SaveScreenshot last, and writes the text with File.CreateText. The tabular sections come from
 * GetRowsSection, GetFullReportText and BuildHistoryRows, which mark odd-indexed rows with an
 * alternate row start. FindReportFile and DeleteExistingReport find an earlier file through the
 * same name suffix and folder that the builders use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using App.Startup;
using CreditLedger;
using Data2;
using DatabaseAccess;
using DatabaseUpdater;
using Resources;
using StartupMaintenance;

namespace ReportExport
{
    /// <summary>
    /// All members used to build reports are static and share the five templates below. The static
    /// constructor fills those templates before any method can read them.
    /// </summary>
    class ReportBuilder
    {
        /// <summary>
        /// Footer text read only by SaveScreenshot, which fills its path and suffix placeholders on
        /// each call.
        /// </summary>
        private static string footerTemplate;
        /// <summary>
        /// Shared by BuildPeriodReport and BuildAccountReport; each one writes a different string
        /// into the same first placeholder, so one template serves both report kinds.
        /// </summary>
        private static string accountTemplate;
        /// <summary>
        /// Read only by BuildSummaryReport, whose row section comes from GetFullReportText.
        /// </summary>
        private static string summaryTemplate;
        /// <summary>
        /// Read only by BuildSimpleReport, whose row section comes from GetRowsSection.
        /// </summary>
        private static string simpleTemplate;
        /// <summary>
        /// Read only by BuildDetailReport, the one builder with no row section.
        /// </summary>
        private static string detailTemplate;

        /// <summary>
        /// Sets filePath to the full path of the first matching file and returns true; on a false
        /// result filePath keeps whatever the caller passed in. It accepts both name endings the
        /// builders produce: the detail, summary and simple builders use separator entry 8944, and
        /// BuildAccountReport uses entry 20624. Matching is ordinal and therefore case-sensitive. A
        /// missing folder returns false without touching the disk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool FindReportFile(object group, object recordName, ref string filePath)
        {
            string folder;
            FileInfo[] files;
            int index;
            FileInfo file;

            // Uses the same folder rule as every builder, so a search only finds files written for
            // the same group.
            folder = GetDataFilePath(group);

            if (Directory.Exists(folder))
            {
                files = new DirectoryInfo(folder).GetFiles(StringTable.umiMnrVVBZ(14014));

                for (index = 0; index < files.Length; index++)
                {
                    file = files[index];

                    // The first file in directory listing order whose name ends with a separator,
                    // the suffix and the report extension is taken, as the report builders name
                    // them.
                    if (file.Name.EndsWith(StringTable.umiMnrVVBZ(8944) + GetNameSuffix(recordName) + StringTable.umiMnrVVBZ(14162), StringComparison.Ordinal) || file.Name.EndsWith(StringTable.umiMnrVVBZ(20624) + GetNameSuffix(recordName) + StringTable.umiMnrVVBZ(14162), StringComparison.Ordinal))
                    {
                        filePath = file.FullName;
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes at most one file, the one FindReportFile picks, and returns silently when
        /// nothing matches. A failed delete, for example on a locked file, shows a message box
        /// naming the path, and the exception goes no further.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteExistingReport(object group, object recordName)
        {
            // FindReportFile takes a ref parameter, which must be definitely assigned before the
            // call; the empty start value is never used when no file is found.
            string filePath = "";

            if (!FindReportFile(group, recordName, ref filePath))
            {
                return;
            }

            // The bare catch takes every exception type, so any failure of File.Delete ends in the
            // same message box and returns normally.
            try
            {
                File.Delete(filePath);
            }
            catch
            {
                string message = StringTable.umiMnrVVBZ(14028) + filePath + StringTable.umiMnrVVBZ(14044);
                MessageBox.Show(message, StringTable.umiMnrVVBZ(14088));
            }
        }

        /// <summary>
        /// Writes a one-record report whose direction and label depend on the sign of the record's
        /// flow column. The amount appears both as a number and as text from FormatAmount. Returns
        /// the path written, which replaces any earlier file with the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildDetailReport(object group, object recordName)
        {
            string folder;
            DataRow record;
            string direction, label;
            decimal flow;
            string fileName;

            folder = GetDataFilePath(group);

            // Directory.CreateDirectory fails when a file with the same name exists, so such a
            // file is deleted first; this order is needed for the next step to succeed.
            if (File.Exists(folder))
            {
                File.Delete(folder);
            }

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // recordName must be a string, or the cast throws InvalidCastException before any file
            // is written.
            record = DatabaseMigrator.FlowLedger.ReadRecordByName((string)recordName);
            // decimal.Parse throws on an empty or non-numeric flow value, so a record without a
            // flow fails here.
            flow = decimal.Parse(record[StringTable.umiMnrVVBZ(14098)].ToString());

            // Only a strictly positive flow takes the first pair; a zero flow falls into the else
            // branch with the negative ones. For example, flow 0 gives the same strings as flow
            // -3.
            if (flow > 0)
            {
                direction = StringTable.umiMnrVVBZ(14110);
                label = StringTable.umiMnrVVBZ(14120);
            }
            else
            {
                direction = StringTable.umiMnrVVBZ(14132);
                label = StringTable.umiMnrVVBZ(14142);
            }

            // Name layout is record name, separator, direction, separator, suffix, extension, with
            // separator entry 8944. FindReportFile tests that ending, so the two must stay in
            // step. For record name "a_b_12" the suffix part is "12".
            fileName = string.Concat(new string[] { record[StringTable.umiMnrVVBZ(14154)].ToString(), StringTable.umiMnrVVBZ(8944), direction, StringTable.umiMnrVVBZ(8944), GetNameSuffix(recordName), StringTable.umiMnrVVBZ(14162) });

            // No separator is inserted here, so the full path depends on the string
            // GetDataFilePath puts at the end of the folder.
            string filePath = folder + fileName;
            string content = string.Copy(detailTemplate);
            // The group is looked up through the settings store, and the display text from that
            // lookup is written, not the raw group value.
            content = content.Replace(StringTable.umiMnrVVBZ(14174), (string)((StoreHub)DatabaseMigrator.Stores).GetSettingText((string)group));
            content = content.Replace(StringTable.umiMnrVVBZ(14190), label);
            content = content.Replace(StringTable.umiMnrVVBZ(14206), direction);
            string settingValue = (string)((SettingsStore)AppMaintenance.Worker).BuildConnectionString();
            content = content.Replace(StringTable.umiMnrVVBZ(14222), settingValue);
            content = content.Replace(StringTable.umiMnrVVBZ(14238), record[StringTable.umiMnrVVBZ(14154)].ToString());
            // The absolute value is used because the sign is already shown by the direction and
            // label. For example, flow -12.50 prints as 12.50 followed by the FormatAmount text
            // for 12.50.
            content = content.Replace(StringTable.umiMnrVVBZ(14250), Math.Abs(flow).ToString(DatabaseMigrator.AmountFormat) + StringTable.umiMnrVVBZ(14262) + FormatAmount(Math.Abs(flow)));
            // The footer goes in last; SaveScreenshot may also write image files under the startup
            // path as a side effect.
            content = content.Replace(StringTable.umiMnrVVBZ(14344), SaveScreenshot());

            // File.CreateText overwrites an existing file of the same name; WriteLine adds a line
            // break after the content.
            StreamWriter writer = File.CreateText(filePath);
            writer.WriteLine(content);
            writer.Close();
            return filePath;
        }

        /// <summary>
        /// Formats the amount with one format string, applies one regex replacement, then replaces
        /// each match of a second regex with a character from a lookup string. A suffix is appended
        /// when the hundredths digit is zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FormatAmount(decimal amount)
        {
            string text;

            text = Regex.Replace(Regex.Replace(amount.ToString(StringTable.umiMnrVVBZ(14360)), StringTable.umiMnrVVBZ(14488), StringTable.umiMnrVVBZ(14738)), StringTable.umiMnrVVBZ(14758), new MatchEvaluator(delegate (Match match)
            {
                // The lookup index is the first character's code minus 45, so '-' maps to 0, '.'
                // to 1, '0' to 3 and '9' to 12. Only the first character of each match is used, so
                // a multi-character match becomes one character.
                return StringTable.umiMnrVVBZ(120444)[match.Value[0] - 45].ToString();
            }));

            // Multiplying by 100 and truncating to int keeps whole hundredths. For example, 12.50
            // gives 1250, whose remainder is 0, so the suffix is added, while 12.34 gives 1234 and
            // no suffix is added. The decimal-to-int cast throws OverflowException for amounts
            // above int.MaxValue divided by 100.
            if ((int)(amount * 100) % 10 == 0)
            {
                text = text + StringTable.umiMnrVVBZ(14764);
            }

            return text;
        }

        /// <summary>
        /// Writes a report comparing a record with its paired record, whose name is the record name
        /// without its first seven characters. Direction follows the sign of the balance column,
        /// and the labels are swapped compared with BuildDetailReport (14142 for positive here).
        /// The row section comes from GetFullReportText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildSummaryReport(object group, object recordName)
        {
            string folder;
            DataRow record;
            string direction, label, fileName;

            folder = GetDataFilePath(group);

            if (File.Exists(folder))
            {
                File.Delete(folder);
            }

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            record = DatabaseMigrator.FlowLedger.ReadRecordByName((string)recordName);

            // A zero balance goes to the else branch, as in the other builders, and decimal.Parse
            // throws on an empty balance.
            if (decimal.Parse(record[StringTable.umiMnrVVBZ(14770)].ToString()) > 0)
            {
                direction = StringTable.umiMnrVVBZ(14782);
                label = StringTable.umiMnrVVBZ(14142);
            }
            else
            {
                direction = StringTable.umiMnrVVBZ(14798);
                label = StringTable.umiMnrVVBZ(14120);
            }

            fileName = string.Concat(new string[] { record[StringTable.umiMnrVVBZ(14154)].ToString(), StringTable.umiMnrVVBZ(8944), direction, StringTable.umiMnrVVBZ(8944), GetNameSuffix(recordName), StringTable.umiMnrVVBZ(14162) });

            string filePath = folder + fileName;
            string content = string.Copy(summaryTemplate);
            content = content.Replace(StringTable.umiMnrVVBZ(14174), (string)((StoreHub)DatabaseMigrator.Stores).GetSettingText((string)group));
            content = content.Replace(StringTable.umiMnrVVBZ(14190), label);
            content = content.Replace(StringTable.umiMnrVVBZ(14206), direction);
            string settingValue = (string)((SettingsStore)AppMaintenance.Worker).BuildConnectionString();
            content = content.Replace(StringTable.umiMnrVVBZ(14222), settingValue);
            // Placeholder 14814 gets this record's name and 14830 gets the paired record's name,
            // so both records must exist.
            content = content.Replace(StringTable.umiMnrVVBZ(14814), record[StringTable.umiMnrVVBZ(14154)].ToString());
            // Substring(7) throws ArgumentOutOfRangeException for names shorter than seven
            // characters; a name of exactly seven gives an empty paired name.
            string pairedName = ((string)recordName).Substring(7);
            DataRow pairedRecord = DatabaseMigrator.FlowLedger.ReadRecordByName(pairedName);
            content = content.Replace(StringTable.umiMnrVVBZ(14830), pairedRecord[StringTable.umiMnrVVBZ(14154)].ToString());
            string reportText = GetFullReportText(recordName);
            content = content.Replace(StringTable.umiMnrVVBZ(14846), reportText);
            content = content.Replace(StringTable.umiMnrVVBZ(14344), SaveScreenshot());

            StreamWriter writer = File.CreateText(filePath);
            writer.WriteLine(content);
            writer.Close();
            return filePath;
        }

        /// <summary>
        /// Lists the paired record's entries and subtracts this record's matching entries, key by
        /// key. It then appends a balance comparison block, an optional flow comparison block and
        /// an optional remarks block. Rows that exist only in this record's entries are never
        /// listed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFullReportText(object recordName)
        {
            string text = "";
            string pairedName = ((string)recordName).Substring(7);

            DataTable pairedEntries = new DataTable();
            // Both names pass through EscapeSql, which doubles single quotes, before they are
            // joined into the query text.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(StringTable.umiMnrVVBZ(14858) + EscapeSql(pairedName) + StringTable.umiMnrVVBZ(15206), DatabaseMigrator.Connection());
            adapter.Fill(pairedEntries);
            // The adapter is disposed right after Fill. Fill opens a closed connection itself and
            // closes it again afterwards.
            adapter.Dispose();

            DataTable ownEntries = new DataTable();
            adapter = new SQLiteDataAdapter(StringTable.umiMnrVVBZ(15260) + EscapeSql((string)recordName) + StringTable.umiMnrVVBZ(15206), DatabaseMigrator.Connection());
            adapter.Fill(ownEntries);
            adapter.Dispose();

            // Indexes this record's entries by key column 15508 so that each paired row finds its
            // counterpart in one lookup.
            Dictionary<string, DataRow> ownByKey = new Dictionary<string, DataRow>();

            for (int index = 0; index < ownEntries.Rows.Count; index++)
            {
                DataRow ownRow = ownEntries.Rows[index];
                // The indexer assignment overwrites, so when keys repeat, the last row read is the
                // one used.
                ownByKey[ownRow[StringTable.umiMnrVVBZ(15508)].ToString()] = ownRow;
            }

            for (int index = 0; index < pairedEntries.Rows.Count; index++)
            {
                DataRow row = pairedEntries.Rows[index];
                string line = StringTable.umiMnrVVBZ(15524);
                string rowStart = StringTable.umiMnrVVBZ(16338);

                // Odd indexes use the alternate row start: rows 0 and 2 get 16338, rows 1 and 3
                // get 16418.
                if (index % 2 == 1)
                {
                    rowStart = StringTable.umiMnrVVBZ(16418);
                }

                string rowEnd = StringTable.umiMnrVVBZ(16498);
                text = text + rowStart + StringTable.umiMnrVVBZ(16512);
                line = line.Replace(StringTable.umiMnrVVBZ(16520), row[StringTable.umiMnrVVBZ(16532)].ToString());
                string title = row[StringTable.umiMnrVVBZ(16540)].ToString();
                string note = row[StringTable.umiMnrVVBZ(16548)].ToString();

                // The note is added, wrapped in two fixed strings, only when it is not empty, so
                // rows without notes show the title alone.
                if (note.Length > 0)
                {
                    title = title + StringTable.umiMnrVVBZ(16560) + note + StringTable.umiMnrVVBZ(16566);
                }

                line = line.Replace(StringTable.umiMnrVVBZ(16572), title);
                line = line.Replace(StringTable.umiMnrVVBZ(16584), row[StringTable.umiMnrVVBZ(16600)].ToString());
                // Prices use the BookFile price format, not the AmountFormat used for the totals.
                line = line.Replace(StringTable.umiMnrVVBZ(16612), decimal.Parse(row[StringTable.umiMnrVVBZ(16624)].ToString()).ToString((string)((Categories.CategoryItem)DatabaseMigrator.BookFile).GetPriceFormat()));
                line = line.Replace(StringTable.umiMnrVVBZ(16636), row[StringTable.umiMnrVVBZ(16652)].ToString());
                decimal amount = decimal.Parse(row[StringTable.umiMnrVVBZ(16660)].ToString());
                decimal count = decimal.Parse(row[StringTable.umiMnrVVBZ(16652)].ToString());
                string key = row[StringTable.umiMnrVVBZ(15508)].ToString();
                // When no own row has this key, both values stay zero, so the full paired count
                // and amount are shown as remaining.
                decimal ownAmount = 0;
                decimal ownCount = 0;

                if (ownByKey.ContainsKey(key))
                {
                    DataRow ownRow = ownByKey[key];
                    ownAmount = decimal.Parse(ownRow[StringTable.umiMnrVVBZ(16660)].ToString());
                    ownCount = decimal.Parse(ownRow[StringTable.umiMnrVVBZ(16652)].ToString());
                }

                line = line.Replace(StringTable.umiMnrVVBZ(16668), ownCount.ToString());
                // Shows what remains after this record's part. For example, a paired count of 5
                // and amount of 50 against an own count of 2 and amount of 20 give 2, 3 and 30.
                line = line.Replace(StringTable.umiMnrVVBZ(16684), (count - ownCount).ToString());
                line = line.Replace(StringTable.umiMnrVVBZ(14250), (amount - ownAmount).ToString(DatabaseMigrator.AmountFormat));
                text = text + line;
                text = text + rowEnd + StringTable.umiMnrVVBZ(16512);
            }

            DataRow pairedRecord = DatabaseMigrator.FlowLedger.ReadRecordByName(pairedName);
            DataRow ownRecord = DatabaseMigrator.FlowLedger.ReadRecordByName((string)recordName);
            decimal pairedBalance = decimal.Parse(pairedRecord[StringTable.umiMnrVVBZ(14770)].ToString());
            decimal ownBalance = decimal.Parse(ownRecord[StringTable.umiMnrVVBZ(14770)].ToString());
            // Compares absolute balances. For example, paired -100 and own 40 give 100 - 40 = 60.
            decimal balanceDifference = Math.Abs(pairedBalance) - Math.Abs(ownBalance);
            // The line reads as paired, separator 16696, own, separator 16706, difference, each
            // formatted with AmountFormat.
            string balanceText = string.Concat(new string[] { Math.Abs(pairedBalance).ToString(DatabaseMigrator.AmountFormat), StringTable.umiMnrVVBZ(16696), Math.Abs(ownBalance).ToString(DatabaseMigrator.AmountFormat), StringTable.umiMnrVVBZ(16706), balanceDifference.ToString(DatabaseMigrator.AmountFormat) });
            string block = StringTable.umiMnrVVBZ(16716);
            // Strings 16932 and 17016 wrap every summary block in this class, here and around the
            // footers of BuildHistoryRows.
            text = text + StringTable.umiMnrVVBZ(16932);
            block = block.Replace(StringTable.umiMnrVVBZ(14250), balanceText);
            text = text + block;
            text = text + StringTable.umiMnrVVBZ(17016);

            string pairedFlowText = pairedRecord[StringTable.umiMnrVVBZ(14098)].ToString();
            string ownFlowText = ownRecord[StringTable.umiMnrVVBZ(14098)].ToString();

            // The flow block appears when either flow text is not empty. A value that does not
            // parse is caught and left at zero. For example, own "" and paired "30" give 30 - 0 =
            // 30.
            if (ownFlowText.Length > 0 || pairedFlowText.Length > 0)
            {
                decimal ownFlow = default(decimal);
                decimal pairedFlow = default(decimal);

                try
                {
                    ownFlow = decimal.Parse(ownFlowText);
                }
                catch
                {
                }

                try
                {
                    pairedFlow = decimal.Parse(pairedFlowText);
                }
                catch
                {
                }

                decimal flowDifference = Math.Abs(pairedFlow) - Math.Abs(ownFlow);
                string flowText = string.Concat(new string[] { Math.Abs(pairedFlow).ToString(DatabaseMigrator.AmountFormat), StringTable.umiMnrVVBZ(16696), Math.Abs(ownFlow).ToString(DatabaseMigrator.AmountFormat), StringTable.umiMnrVVBZ(16706), flowDifference.ToString(DatabaseMigrator.AmountFormat) });
                block = StringTable.umiMnrVVBZ(17034);
                block = block.Replace(StringTable.umiMnrVVBZ(17822), flowText);
                // The remaining figure is the balance difference minus the flow difference. With
                // the examples above, 60 - 30 = 30.
                block = block.Replace(StringTable.umiMnrVVBZ(14250), (balanceDifference - flowDifference).ToString(DatabaseMigrator.AmountFormat));
                text = text + block;
            }

            string pairedRemark = pairedRecord[StringTable.umiMnrVVBZ(17834)].ToString();
            string pairedRemarkNote = pairedRecord[StringTable.umiMnrVVBZ(17846)].ToString();
            string ownRemark = ownRecord[StringTable.umiMnrVVBZ(17834)].ToString();
            string ownRemarkNote = ownRecord[StringTable.umiMnrVVBZ(17846)].ToString();

            // The remarks block is added only when at least one of the four remark fields has
            // text.
            if (pairedRemark.Length > 0 || pairedRemarkNote.Length > 0 || ownRemark.Length > 0 || ownRemarkNote.Length > 0)
            {
                block = StringTable.umiMnrVVBZ(17858);
                string remarks = "";

                // The paired part comes first with heading 18178; the note, wrapped in its
                // markers, goes before the remark text.
                if (pairedRemark.Length > 0 || pairedRemarkNote.Length > 0)
                {
                    remarks = remarks + StringTable.umiMnrVVBZ(18178);

                    if (pairedRemarkNote.Length > 0)
                    {
                        remarks = remarks + StringTable.umiMnrVVBZ(16560) + pairedRemarkNote + StringTable.umiMnrVVBZ(18192);
                    }

                    remarks = remarks + pairedRemark;
                }

                if (ownRemark.Length > 0 || ownRemarkNote.Length > 0)
                {
                    // The separator is added only when paired text precedes it, so a block with
                    // only this record's remarks has no leading separator.
                    if (remarks.Length > 0)
                    {
                        remarks = remarks + StringTable.umiMnrVVBZ(18200);
                    }

                    remarks = remarks + StringTable.umiMnrVVBZ(18212);

                    if (ownRemarkNote.Length > 0)
                    {
                        remarks = remarks + StringTable.umiMnrVVBZ(16560) + ownRemarkNote + StringTable.umiMnrVVBZ(18192);
                    }

                    remarks = remarks + ownRemark;
                }

                // A single placeholder receives the combined text from both parts.
                block = block.Replace(StringTable.umiMnrVVBZ(18226), remarks);
                text = text + block;
            }

            return text;
        }

        /// <summary>
        /// Writes a single-record report whose direction follows the sign of the balance column. It
        /// differs from BuildDetailReport in its direction strings and its row section, which comes
        /// from GetRowsSection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildSimpleReport(object group, object recordName)
        {
            string folder;
            DataRow record;
            string direction, label, fileName;

            folder = GetDataFilePath(group);

            if (File.Exists(folder))
            {
                File.Delete(folder);
            }

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            record = DatabaseMigrator.FlowLedger.ReadRecordByName((string)recordName);

            // A zero balance takes the else branch, and an empty balance makes decimal.Parse
            // throw.
            if (decimal.Parse(record[StringTable.umiMnrVVBZ(14770)].ToString()) > 0)
            {
                direction = StringTable.umiMnrVVBZ(18238);
                label = StringTable.umiMnrVVBZ(14120);
            }
            else
            {
                direction = StringTable.umiMnrVVBZ(18248);
                label = StringTable.umiMnrVVBZ(14142);
            }

            // Uses the same name layout as the other two builders, so FindReportFile's first
            // ending matches it.
            fileName = string.Concat(new string[] { record[StringTable.umiMnrVVBZ(14154)].ToString(), StringTable.umiMnrVVBZ(8944), direction, StringTable.umiMnrVVBZ(8944), GetNameSuffix(recordName), StringTable.umiMnrVVBZ(14162) });

            string filePath = folder + fileName;
            string content = string.Copy(simpleTemplate);
            content = content.Replace(StringTable.umiMnrVVBZ(14174), (string)((StoreHub)DatabaseMigrator.Stores).GetSettingText((string)group));
            content = content.Replace(StringTable.umiMnrVVBZ(14190), label);
            content = content.Replace(StringTable.umiMnrVVBZ(14206), direction);
            string settingValue = (string)((SettingsStore)AppMaintenance.Worker).BuildConnectionString();
            content = content.Replace(StringTable.umiMnrVVBZ(14222), settingValue);
            content = content.Replace(StringTable.umiMnrVVBZ(14238), record[StringTable.umiMnrVVBZ(14154)].ToString());
            string rowsSection = GetRowsSection(recordName);
            content = content.Replace(StringTable.umiMnrVVBZ(14846), rowsSection);
            content = content.Replace(StringTable.umiMnrVVBZ(14344), SaveScreenshot());

            StreamWriter writer = File.CreateText(filePath);
            writer.WriteLine(content);
            writer.Close();
            return filePath;
        }

        /// <summary>
        /// Lists all entries of one record, then appends a balance block, a flow block when the
        /// flow is present and a remarks block when either remark field is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetRowsSection(object recordName)
        {
            string text = "";
            DataTable entries = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(StringTable.umiMnrVVBZ(18258) + EscapeSql((string)recordName) + StringTable.umiMnrVVBZ(15206), DatabaseMigrator.Connection());
            adapter.Fill(entries);
            adapter.Dispose();

            for (int index = 0; index < entries.Rows.Count; index++)
            {
                DataRow row = entries.Rows[index];
                string line = StringTable.umiMnrVVBZ(18590);
                string rowStart = StringTable.umiMnrVVBZ(16338);

                if (index % 2 == 1)
                {
                    rowStart = StringTable.umiMnrVVBZ(16418);
                }

                string rowEnd = StringTable.umiMnrVVBZ(16498);
                text = text + rowStart + StringTable.umiMnrVVBZ(16512);
                // Amount is parsed before the line is built, so an empty amount throws before any
                // text is added for this row.
                decimal amount = decimal.Parse(row[StringTable.umiMnrVVBZ(16660)].ToString());
                line = line.Replace(StringTable.umiMnrVVBZ(16520), row[StringTable.umiMnrVVBZ(16532)].ToString());
                string title = row[StringTable.umiMnrVVBZ(16540)].ToString();
                string note = row[StringTable.umiMnrVVBZ(16548)].ToString();

                if (note.Length > 0)
                {
                    title = title + StringTable.umiMnrVVBZ(16560) + note + StringTable.umiMnrVVBZ(16566);
                }

                line = line.Replace(StringTable.umiMnrVVBZ(16572), title);
                line = line.Replace(StringTable.umiMnrVVBZ(16584), row[StringTable.umiMnrVVBZ(16600)].ToString());
                line = line.Replace(StringTable.umiMnrVVBZ(16612), decimal.Parse(row[StringTable.umiMnrVVBZ(16624)].ToString()).ToString((string)((Categories.CategoryItem)DatabaseMigrator.BookFile).GetPriceFormat()));
                // Here the count goes into placeholder 16684, which GetFullReportText uses for the
                // remaining count.
                line = line.Replace(StringTable.umiMnrVVBZ(16684), row[StringTable.umiMnrVVBZ(16652)].ToString());
                line = line.Replace(StringTable.umiMnrVVBZ(14250), amount.ToString(DatabaseMigrator.AmountFormat));
                text = text + line;
                text = text + rowEnd + StringTable.umiMnrVVBZ(16512);
            }

            DataRow record = DatabaseMigrator.FlowLedger.ReadRecordByName((string)recordName);
            // The balance is shown as an absolute value, so the block never carries a sign.
            decimal balance = Math.Abs(decimal.Parse(record[StringTable.umiMnrVVBZ(14770)].ToString()));
            string block = StringTable.umiMnrVVBZ(19180);
            text = text + StringTable.umiMnrVVBZ(16932);
            block = block.Replace(StringTable.umiMnrVVBZ(14250), balance.ToString(DatabaseMigrator.AmountFormat));
            text = text + block;
            text = text + StringTable.umiMnrVVBZ(17016);

            string flowText = record[StringTable.umiMnrVVBZ(14098)].ToString();

            // Only an empty flow text skips the block; a non-empty value that does not parse
            // throws, since there is no catch here.
            if (flowText.Length > 0)
            {
                decimal flow = Math.Abs(decimal.Parse(flowText));
                block = StringTable.umiMnrVVBZ(19372);
                block = block.Replace(StringTable.umiMnrVVBZ(17822), flow.ToString(DatabaseMigrator.AmountFormat));
                // For example, balance -80 and flow "-20" give 80 and 20, so the remaining figure
                // is 60.
                block = block.Replace(StringTable.umiMnrVVBZ(14250), (balance - flow).ToString(DatabaseMigrator.AmountFormat));
                text = text + block;
            }

            string remark = record[StringTable.umiMnrVVBZ(17834)].ToString();
            string remarkNote = record[StringTable.umiMnrVVBZ(17846)].ToString();

            if (remark.Length > 0 || remarkNote.Length > 0)
            {
                block = StringTable.umiMnrVVBZ(20112);

                // The note placeholder is always replaced, with the wrapped note or with an empty
                // string, so it never reaches the output.
                if (remarkNote.Length > 0)
                {
                    block = block.Replace(StringTable.umiMnrVVBZ(20456), StringTable.umiMnrVVBZ(16560) + remarkNote + StringTable.umiMnrVVBZ(16566));
                }
                else
                {
                    block = block.Replace(StringTable.umiMnrVVBZ(20456), "");
                }

                block = block.Replace(StringTable.umiMnrVVBZ(20472), remark);
                text = text + block;
            }

            return text;
        }

        /// <summary>
        /// Writes a report for one account over a date range. The group comes from column 16532 of
        /// the account's settings row. The ledger's GetPeriodSummary supplies the summary text, the
        /// totals and the entry names, and the rows come from BuildHistoryRows with progress
        /// reporting. Ledger totals and the totals summed from the rows both go into the template.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildPeriodReport(object accountName, DateTime from, DateTime to, object progressBar)
        {
            string group, folder;
            decimal balance, flow;
            List<string> entries;

            group = ((DataRow)((StoreHub)DatabaseMigrator.Stores).GetSettingRow((string)accountName))[StringTable.umiMnrVVBZ(16532)].ToString();
            folder = GetDataFilePath(group);

            if (File.Exists(folder))
            {
                File.Delete(folder);
            }

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            balance = default(decimal);
            flow = default(decimal);
            // Balance and flow receive the ledger's totals; entries holds the entry names, which
            // BuildHistoryRows reverses in place.
            string summary = DatabaseMigrator.FlowLedger.GetPeriodSummary((string)accountName, from, to, ref balance, ref flow, out entries);

            string content = string.Copy(accountTemplate);
            // Placeholder 20488 gets 20506 here and 20642 in BuildAccountReport, which tells apart
            // the two reports built from accountTemplate.
            content = content.Replace(StringTable.umiMnrVVBZ(20488), StringTable.umiMnrVVBZ(20506));
            content = content.Replace(StringTable.umiMnrVVBZ(14174), (string)((StoreHub)DatabaseMigrator.Stores).GetSettingText(group));
            string settingValue = (string)((SettingsStore)AppMaintenance.Worker).BuildConnectionString();
            content = content.Replace(StringTable.umiMnrVVBZ(14222), settingValue);
            content = content.Replace(StringTable.umiMnrVVBZ(20516), summary);

            decimal entryBalance = default(decimal);
            decimal entryFlow = default(decimal);
            string rows = BuildHistoryRows(entries, ref entryBalance, ref entryFlow, false, progressBar);
            content = content.Replace(StringTable.umiMnrVVBZ(14846), rows);

            // The summary text becomes part of the file name, so characters not allowed in file
            // names make File.CreateText throw. FindReportFile does not look for this name
            // pattern.
            string fileName = StringTable.umiMnrVVBZ(20532) + summary + StringTable.umiMnrVVBZ(14162);
            string filePath = folder + fileName;
            content = content.Replace(StringTable.umiMnrVVBZ(20544), flow.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(20564), balance.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(20584), entryFlow.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(20604), entryBalance.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(14344), SaveScreenshot());

            StreamWriter writer = File.CreateText(filePath);
            writer.WriteLine(content);
            writer.Close();
            return filePath;
        }

        /// <summary>
        /// Writes a cash report for one record. Its file name uses separator 20624 and no
        /// direction, matching FindReportFile's second ending. When the ledger flow is negative,
        /// the rows and both ledger totals are negated so the report shows them positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildAccountReport(object group, object recordName)
        {
            string folder, fileName;

            folder = GetDataFilePath(group);

            if (File.Exists(folder))
            {
                File.Delete(folder);
            }

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            fileName = DatabaseMigrator.FlowLedger.ReadRecordByName((string)recordName)[StringTable.umiMnrVVBZ(14154)].ToString() + StringTable.umiMnrVVBZ(20624) + GetNameSuffix(recordName) + StringTable.umiMnrVVBZ(14162);

            string filePath = folder + fileName;
            string content = string.Copy(accountTemplate);
            content = content.Replace(StringTable.umiMnrVVBZ(20488), StringTable.umiMnrVVBZ(20642));
            content = content.Replace(StringTable.umiMnrVVBZ(14174), (string)((StoreHub)DatabaseMigrator.Stores).GetSettingText((string)group));
            string settingValue = (string)((SettingsStore)AppMaintenance.Worker).BuildConnectionString();
            content = content.Replace(StringTable.umiMnrVVBZ(14222), settingValue);

            decimal balance = default(decimal);
            decimal flow = default(decimal);
            List<string> entries;
            string summary = DatabaseMigrator.FlowLedger.GetCashSummary((string)recordName, ref balance, ref flow, out entries);
            content = content.Replace(StringTable.umiMnrVVBZ(20516), summary);

            // The flag depends on flow alone; a negative balance with zero or positive flow is
            // left as it is.
            bool negative = false;

            if (flow < 0.0m)
            {
                negative = true;
            }

            decimal entryBalance = default(decimal);
            decimal entryFlow = default(decimal);
            // A null progress bar turns off progress updates in BuildHistoryRows.
            string rows = BuildHistoryRows(entries, ref entryBalance, ref entryFlow, negative, null);
            content = content.Replace(StringTable.umiMnrVVBZ(14846), rows);

            // For example, flow -50 and balance -200 print as 50 and 200. The row totals were
            // already inverted inside BuildHistoryRows.
            if (negative)
            {
                flow = flow * -1.0m;
                balance = balance * -1.0m;
            }

            content = content.Replace(StringTable.umiMnrVVBZ(20544), flow.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(20564), balance.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(20584), entryFlow.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(20604), entryBalance.ToString(DatabaseMigrator.AmountFormat));
            content = content.Replace(StringTable.umiMnrVVBZ(14344), SaveScreenshot());

            StreamWriter writer = File.CreateText(filePath);
            writer.WriteLine(content);
            writer.Close();
            return filePath;
        }

        /// <summary>
        /// Resets both totals, then turns each entry name into rows and adds the entry's balance
        /// and flow to the totals after optional negation. An entry has one of three shapes: no
        /// balance text gives a single flow line, detail rows give one line per detail, and no
        /// detail rows give a single balance line with an optional subtotal. Ends with a footer
        /// holding both totals.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string BuildHistoryRows(List<string> entryNames, ref decimal totalBalance, ref decimal totalFlow, bool invert, object progressBar)
        {
            totalBalance = default(decimal);
            totalFlow = default(decimal);
            // Reverse works in place, so the caller's list is left in the reversed order.
            entryNames.Reverse();
            string text = "";
            bool markerSeen = false;
            string footer;

            for (int index = 0; index < entryNames.Count; index++)
            {
                // The value is index * 100 / count in integer division. With 4 entries it shows 0,
                // 25, 50 and 75, so it never reaches 100 inside the loop. An empty list skips the
                // loop, so there is no division by zero.
                if (progressBar != null)
                {
                    ((ProgressBar)progressBar).Value = index * 100 / entryNames.Count;
                }

                string entryName = entryNames[index];
                DataRow record = DatabaseMigrator.FlowLedger.ReadRecordByName(entryName);
                string name = record[StringTable.umiMnrVVBZ(14154)].ToString();
                string category = record[StringTable.umiMnrVVBZ(20656)].ToString();

                // A blank category is replaced with a fixed default before any row uses it.
                if (category.Length == 0)
                {
                    category = StringTable.umiMnrVVBZ(20664);
                }

                decimal balance = 0.0m;
                decimal flow = 0.0m;

                // Empty balance or flow text counts as zero instead of throwing; non-numeric text
                // still throws.
                if (record[StringTable.umiMnrVVBZ(14770)].ToString().Length > 0)
                {
                    balance = decimal.Parse(record[StringTable.umiMnrVVBZ(14770)].ToString());
                }

                if (record[StringTable.umiMnrVVBZ(14098)].ToString().Length > 0)
                {
                    flow = decimal.Parse(record[StringTable.umiMnrVVBZ(14098)].ToString());
                }

                // Negation happens before accumulation, so the totals use the same signs as the
                // printed rows.
                if (invert)
                {
                    balance *= -1.0m;
                    flow *= -1.0m;
                }

                totalBalance = totalBalance + balance;
                totalFlow = totalFlow + flow;
                string rowStart = StringTable.umiMnrVVBZ(16338);
                string rowEnd = StringTable.umiMnrVVBZ(16498);

                if (index % 2 == 1)
                {
                    rowStart = StringTable.umiMnrVVBZ(16418);
                }

                // The balance text decides the row shape: entries with a balance query their
                // details, and entries without one print a flow line.
                if (record[StringTable.umiMnrVVBZ(14770)].ToString().Length > 0)
                {
                    DataTable details = new DataTable();
                    string query = StringTable.umiMnrVVBZ(20680) + EscapeSql(entryName) + StringTable.umiMnrVVBZ(15206);
                    bool showCategory = false;

                    // IndexOf equal to 0 tests for a prefix; this overload of string.IndexOf
                    // compares with current-culture rules.
                    if (entryName.IndexOf(StringTable.umiMnrVVBZ(21024)) == 0)
                    {
                        showCategory = true;
                    }

                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, DatabaseMigrator.Connection());
                    adapter.Fill(details);
                    adapter.Dispose();

                    if (details.Rows.Count > 0)
                    {
                        string firstTemplate = StringTable.umiMnrVVBZ(21064);
                        string nextTemplate = StringTable.umiMnrVVBZ(21862);

                        for (int detailIndex = 0; detailIndex < details.Rows.Count; detailIndex++)
                        {
                            DataRow detail = details.Rows[detailIndex];
                            text = text + rowStart + StringTable.umiMnrVVBZ(16512);

                            // Description is column 16532, column 16540, then column 16600 between
                            // two fixed strings, all joined with no separator between the first
                            // two.
                            string description = string.Concat(new string[] { detail[StringTable.umiMnrVVBZ(16532)].ToString(), detail[StringTable.umiMnrVVBZ(16540)].ToString(), StringTable.umiMnrVVBZ(22326), detail[StringTable.umiMnrVVBZ(16600)].ToString(), StringTable.umiMnrVVBZ(22332) });
                            string note = detail[StringTable.umiMnrVVBZ(16548)].ToString();

                            if (note.Length > 0)
                            {
                                description = description + StringTable.umiMnrVVBZ(16560) + note + StringTable.umiMnrVVBZ(16566);
                            }

                            // The category is added either for prefixed entry names or when the
                            // detail's flag column is true. bool.Parse throws on anything other
                            // than true or false text, and it runs only when the prefix test
                            // failed.
                            if (showCategory)
                            {
                                description = description + StringTable.umiMnrVVBZ(22338) + record[StringTable.umiMnrVVBZ(20656)].ToString();
                            }
                            else if (bool.Parse(detail[StringTable.umiMnrVVBZ(22346)].ToString()))
                            {
                                description = description + StringTable.umiMnrVVBZ(22338) + record[StringTable.umiMnrVVBZ(20656)].ToString();
                            }

                            string line;

                            // Only the first detail line carries the entry name, detail count,
                            // balance and flow; later lines carry just the description and the
                            // item values.
                            if (detailIndex == 0)
                            {
                                line = firstTemplate.Replace(StringTable.umiMnrVVBZ(22286), details.Rows.Count.ToString());
                                line = line.Replace(StringTable.umiMnrVVBZ(14238), name);
                                line = line.Replace(StringTable.umiMnrVVBZ(22302), balance.ToString(DatabaseMigrator.AmountFormat));

                                // The threshold catches zero and every negative flow. For example,
                                // flow -5 prints fixed entry 11986, not -5.
                                if (flow < 0.00001m)
                                {
                                    line = line.Replace(StringTable.umiMnrVVBZ(22314), StringTable.umiMnrVVBZ(11986));
                                }
                                else
                                {
                                    line = line.Replace(StringTable.umiMnrVVBZ(22314), flow.ToString(DatabaseMigrator.AmountFormat));
                                }

                                line = line.Replace(StringTable.umiMnrVVBZ(22358), description);
                            }
                            else
                            {
                                line = nextTemplate.Replace(StringTable.umiMnrVVBZ(22358), description);
                            }

                            line = line.Replace(StringTable.umiMnrVVBZ(16612), decimal.Parse(detail[StringTable.umiMnrVVBZ(16624)].ToString()).ToString(DatabaseMigrator.BookFile.GetPriceFormat()));
                            line = line.Replace(StringTable.umiMnrVVBZ(16684), detail[StringTable.umiMnrVVBZ(16652)].ToString());
                            // The amount is written as stored, without AmountFormat, unlike the
                            // totals.
                            line = line.Replace(StringTable.umiMnrVVBZ(22370), detail[StringTable.umiMnrVVBZ(16660)].ToString());
                            text = text + line + StringTable.umiMnrVVBZ(16512);
                            text = text + rowEnd + StringTable.umiMnrVVBZ(16512);
                        }
                    }
                    else
                    {
                        string line = StringTable.umiMnrVVBZ(22382);
                        line = line.Replace(StringTable.umiMnrVVBZ(14238), name);
                        line = line.Replace(StringTable.umiMnrVVBZ(22810), balance.ToString(DatabaseMigrator.AmountFormat));
                        bool showSubtotal = false;

                        // Prefixed entries show fixed text 22884 in place of the category. A
                        // subtotal appears only when the first such entry is also the last in the
                        // reversed list.
                        if (entryName.IndexOf(StringTable.umiMnrVVBZ(22826)) == 0)
                        {
                            if (!markerSeen && index == entryNames.Count - 1)
                            {
                                showSubtotal = true;
                            }

                            // Set for every prefixed entry, so any earlier prefixed entry stops a
                            // subtotal for the last one.
                            markerSeen = true;
                            line = line.Replace(StringTable.umiMnrVVBZ(22864), StringTable.umiMnrVVBZ(22884));
                        }
                        else
                        {
                            line = line.Replace(StringTable.umiMnrVVBZ(22864), category);
                        }

                        // The subtotal block is written before this entry's own row, inside the
                        // same wrapper strings as the footer.
                        if (showSubtotal)
                        {
                            string subtotal = StringTable.umiMnrVVBZ(22896);
                            text += StringTable.umiMnrVVBZ(16932);
                            // Balance subtotal excludes this entry and the flow total includes it.
                            // For example, balances 10, 20 and 5 with the last prefixed give 35 -
                            // 5 = 30.
                            subtotal = subtotal.Replace(StringTable.umiMnrVVBZ(23180), (totalBalance - balance).ToString(DatabaseMigrator.AmountFormat));
                            subtotal = subtotal.Replace(StringTable.umiMnrVVBZ(23196), totalFlow.ToString(DatabaseMigrator.AmountFormat));
                            text += subtotal;
                            text += StringTable.umiMnrVVBZ(17016);
                        }

                        text = text + rowStart + StringTable.umiMnrVVBZ(16512);
                        text = text + line + StringTable.umiMnrVVBZ(16512);
                        text = text + rowEnd + StringTable.umiMnrVVBZ(16512);
                    }
                }
                else
                {
                    // This shape prints the flow without the sub-0.00001 substitution, so zero and
                    // negative flows show as numbers.
                    string line = StringTable.umiMnrVVBZ(23212);
                    text = text + rowStart + StringTable.umiMnrVVBZ(16512);
                    line = line.Replace(StringTable.umiMnrVVBZ(14238), name);
                    line = line.Replace(StringTable.umiMnrVVBZ(22314), flow.ToString(DatabaseMigrator.AmountFormat));
                    line = line.Replace(StringTable.umiMnrVVBZ(23530), category);
                    text = text + line + StringTable.umiMnrVVBZ(16512);
                    text = text + rowEnd + StringTable.umiMnrVVBZ(16512);
                }
            }

            // Footer totals include every entry, inverted as described, and include the last row
            // that the subtotal left out.
            footer = StringTable.umiMnrVVBZ(23546);
            text += StringTable.umiMnrVVBZ(16932);
            footer = footer.Replace(StringTable.umiMnrVVBZ(23180), totalBalance.ToString(DatabaseMigrator.AmountFormat));
            footer = footer.Replace(StringTable.umiMnrVVBZ(23196), totalFlow.ToString(DatabaseMigrator.AmountFormat));
            text += footer;
            text += StringTable.umiMnrVVBZ(17016);
            return text;
        }

        /// <summary>
        /// Every builder and FindReportFile build the folder here from the startup path, the group
        /// and two fixed strings, so reports for one group always share a folder. The group must be
        /// a string or the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDataFilePath(object group)
        {
            return (string)AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(23814) + (string)group + StringTable.umiMnrVVBZ(23830);
        }

        /// <summary>
        /// Returns the text after the last underscore. For example, "ab_cd_7" gives "7". A name
        /// with no underscore gets index -1 + 1 = 0 and is returned whole, and a trailing
        /// underscore gives an empty suffix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetNameSuffix(object recordName)
        {
            int start;
            start = ((string)recordName).LastIndexOf('_') + 1;
            return ((string)recordName).Substring(start);
        }

        /// <summary>
        /// Doubles each single quote so a value can be joined into a quoted SQL literal. For
        /// example, it's becomes it''s, and null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the filled footer text that each builder inserts. Along the way it saves a
        /// capture of the primary screen and the settings image to files under the startup path,
        /// each only when its file is missing, so later calls reuse the files saved first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SaveScreenshot()
        {
            Image logo;

            // The screen is captured only when no earlier capture file exists; later reports keep
            // the first image until that file is removed.
            if (!File.Exists((string)AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(23836)))
            {
                ((Image)ScreenCapturing.ScreenCapture.CapturePrimaryScreen()).Save((string)AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(23836));
            }

            if (!File.Exists((string)AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(23874)))
            {
                // The logo is saved only when LoadImage returns an image; with null, no file is
                // written and the next call tries again.
                logo = (Image)((SettingsStore)AppMaintenance.Worker).LoadImage();

                if (logo != null)
                {
                    logo.Save((string)AppMaintenance.StartupPath + StringTable.umiMnrVVBZ(23874));
                }
            }

            SettingsStore settings = (SettingsStore)AppMaintenance.Worker;

            // Fills the footer's four placeholders with the data folder path, the database path,
            // the full path from the settings and AppMaintenance.CompanySuffix.
            return string.Copy(footerTemplate)
                .Replace(StringTable.umiMnrVVBZ(23910), (string)settings.GetDataFolderPath())
                .Replace(StringTable.umiMnrVVBZ(23926), (string)settings.GetDatabasePath())
                .Replace(StringTable.umiMnrVVBZ(23942), (string)settings.BuildFullPath())
                .Replace(StringTable.umiMnrVVBZ(23962), (string)AppMaintenance.CompanySuffix);
        }

        /// <summary>
        /// An instance only runs Initializer.Initialize; building reports does not need one, since
        /// every builder is static.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportBuilder()
        {
            Initializer.Initialize();
        }

        /// <summary>
        /// Runs once, before the first use of any static member. It calls Initializer.Initialize
        /// and then loads the five templates from the string table, so the templates are set before
        /// any builder or SaveScreenshot reads them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ReportBuilder()
        {
            Initializer.Initialize();

            footerTemplate = StringTable.umiMnrVVBZ(23978);
            accountTemplate = StringTable.umiMnrVVBZ(24880);
            summaryTemplate = StringTable.umiMnrVVBZ(30408);
            simpleTemplate = StringTable.umiMnrVVBZ(33906);
            detailTemplate = StringTable.umiMnrVVBZ(37594);
        }
    }
}
