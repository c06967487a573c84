/*
 * Lists the SQL Server instances that SqlDataSourceEnumerator finds, as server names.
 */
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data;

namespace TALDAVIA.Base {
    public class SQLServerEnumerator {
        public static IEnumerable<string> GetServers() {
            // The search runs lazily, on the first iteration. A named instance is appended after a
            // backslash, e.g. DB1 and SQLEXPRESS give DB1\SQLEXPRESS; an empty instance yields
            // just DB1.
            foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows) {
                string server = Convert.ToString(row["ServerName"]);

                string instance = Convert.ToString(row["InstanceName"]);

                if (!string.IsNullOrEmpty(instance)) {
                    server += "\\" + instance;
                }

                yield return server;
            }
        }
    }
}
