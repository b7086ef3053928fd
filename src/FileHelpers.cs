using System;
using System.IO;
using System.Data;
using System.Collections;

namespace Remote_Server_Connection {
    /// <summary>
    /// Loads a tab-separated file whose first line holds the column names.
    /// </summary>
    class FileHelpers {
        public DataTable data_table;
        public bool database_loaded;
        public string database_file = "";

        public FileHelpers(string filename) {
            this.database_file = filename;
        }

        /// <summary>
        /// Read the specified file, and return it as an array of strings,
        /// where each element is a line in the file.
        /// </summary>
        /// <param name="filename">where to find the file</param>
        /// <returns>an array of the lines in the file</returns>
        private string[] FileToArray(string filename) {
            // Keeps lines in file order, without their line endings.
            ArrayList rows = new ArrayList();

            // open file
            StreamReader sr = File.OpenText(filename);

            // read each line and add it to an array
            string s = sr.ReadLine();
            while (s != null) {
                rows.Add(s);
                s = sr.ReadLine();
            }
            sr.Close();

            // turn our ArrayList into a normal array
            String[] arr = new String[rows.Count];
            rows.CopyTo(arr);

            // return the array of strings
            return arr;
        }

        /// <summary>
        /// The first line fixes the column count. A later row with more fields throws at dr[j], and
        /// one with fewer leaves the remaining columns DBNull. An empty array throws at arr[0].
        /// </summary>
        public DataTable ArrayToDataTable(String[] arr, char[] delimiter, bool headers) {
            // create the new DataTable
            DataTable dt = new DataTable();

            // create a string array of our column names
            String[] columnNames = arr[0].Split(delimiter);

            // now loop through the column name array adding each one to our DataTable
            foreach (string c in columnNames) {
                if (headers) {
                    dt.Columns.Add(c);
                } else {
                    // Without headers, DataTable names the columns Column1, Column2 and so on.
                    dt.Columns.Add();
                }
            }

            // now we'll loop through the rest of our array, adding data to the DataTable
            for (int i = 0; i < arr.Length; i++) {
                // The first line is skipped only when it holds the headers; otherwise it is loaded
                // as data too.
                if (!(headers && i == 0)) {
                    // put the current string into a new string array based on our delimiter
                    String s = arr[i];
                    String[] rowData = s.Split(delimiter);

                    // Create a new DataRow with the same schema as the table
                    DataRow dr = dt.NewRow();

                    // loop thru the string array copying each piece to the correct column of the row
                    for (int j = 0; j < rowData.Length; j++) {
                        dr[j] = rowData[j];
                    }

                    // finally, add the new row to the DataTable
                    dt.Rows.Add(dr);
                }
            }
            // return the complete DataTable
            return dt;
        }

        /// <summary>
        /// For a file holding "a\tb" and then "1\t2", this gives columns a and b with one row.
        /// </summary>
        public bool Open() {
            // Check if file exists
            if (!File.Exists(this.database_file)) {
                return false;
            }

            // read the file into a string array
            String[] arr_lines;
            arr_lines = FileToArray(this.database_file);

            // Error if nothing could be read from file
            if (arr_lines.Length < 1) {
                // Stops an empty file from reaching arr[0] in ArrayToDataTable.
                return false;
            }

            // convert string array to DataTable
            data_table = ArrayToDataTable(arr_lines, new char[] { '\t' }, true);

            // Make sure this data is a table
            if (data_table == null) {
                database_loaded = false;
                return false;
            }

            // Data Table Loaded
            database_loaded = true;
            return true;
        }

    }
}
