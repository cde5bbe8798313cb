// Stand-in for the render service's servers: access to its MariaDB tables, values always as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace RenderServer
{
    public static class Db
    {
        public static string ConnectionString = "Server=127.0.0.1;Port=3306;User ID=nordenia;Password=nordenia;Database=nordenia_render;CharSet=utf8mb4;AutoEnlist=false";

        static MySqlCommand Command(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs sql with @p0, @p1... bound to values; returns the rows.</summary>
        public static DataTable Query(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                DataTable table = new DataTable();
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(Command(conn, sql, values)))
                    adapter.Fill(table);
                return table;
            }
        }

        public static int Execute(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteScalar();
            }
        }
    }
}
