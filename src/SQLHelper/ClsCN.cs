/*
 * Every query method funnels into Run, which reports a failure by returning false with the
 * exception's message in sErr rather than throwing; the public methods turn that into null or
 * false. Outside a transaction each call opens and disposes its own connection; between BeginTran
 * and Commit or RollBack every call on the same instance shares one connection and transaction.
 * Par builds parameters from the configured factory so they match the provider's commands.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace SQLHelper
{
    /// <summary>
    /// The program's only gateway to the database. The connection string and the provider
    /// come from App.config (connection string "DravaVel").
    /// </summary>
    public class ClsCN
    {
        private readonly DbProviderFactory oFactory;
        private readonly string sConnString;
        /// <summary>
        /// Set only between BeginTran and Commit or RollBack; Run takes a non-null oTran as the
        /// sign to use this shared connection.
        /// </summary>
        private DbConnection oTranConn;
        private DbTransaction oTran;

        public ClsCN()
        {
            ConnectionStringSettings oSet = ConfigurationManager.ConnectionStrings["DravaVel"];
            oFactory = DbProviderFactories.GetFactory(oSet.ProviderName);
            sConnString = oSet.ConnectionString;
        }

        public DbParameter Par(string sName, object oValue)
        {
            DbParameter oPar = oFactory.CreateParameter();
            oPar.ParameterName = sName;
            // A null value becomes DBNull.Value, which providers need in order to send SQL NULL.
            oPar.Value = oValue ?? DBNull.Value;
            return oPar;
        }

        public DataSet RunProcReturn(string sSQL, string sTableName)
        {
            string sErr = "";
            return RunProcReturn(sSQL, sTableName, ref sErr);
        }

        public DataSet RunProcReturn(string sSQL, string sTableName, ref string sErr, params DbParameter[] oPars)
        {
            sErr = "";
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(sTableName);
            if (!Run(sSQL, oPars, ref sErr, cmd =>
            {
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    for (int i = 0; i < dr.FieldCount; i++)
                        dt.Columns.Add(dt.Columns.Contains(dr.GetName(i)) ? dr.GetName(i) + i : dr.GetName(i), dr.GetFieldType(i));
                    object[] oVals = new object[dr.FieldCount];
                    while (dr.Read())
                    {
                        dr.GetValues(oVals);
                        // GetValues refills the same buffer for every row, and each Rows.Add takes
                        // the values over as it adds the row, so one array serves the whole read.
                        dt.Rows.Add(oVals);
                    }
                }
            }))
                return null;
            return ds;
        }

        public bool RunProc(string sSQL, ref string sErr, params DbParameter[] oPars)
        {
            sErr = "";
            return Run(sSQL, oPars, ref sErr, cmd => cmd.ExecuteNonQuery());
        }

        public object RunScalar(string sSQL, ref string sErr, params DbParameter[] oPars)
        {
            sErr = "";
            object oValue = null;
            // null stands for both an error and an empty result; only sErr tells them apart.
            if (!Run(sSQL, oPars, ref sErr, cmd => oValue = cmd.ExecuteScalar())) return null;
            return oValue;
        }

        public void BeginTran()
        {
            // The connection opened here stays open for every call on this instance until Commit
            // or RollBack disposes it.
            oTranConn = Open();
            oTran = oTranConn.BeginTransaction();
        }

        public void Commit()
        {
            oTran.Commit();
            EndTran();
        }

        public void RollBack()
        {
            if (oTran != null) oTran.Rollback();
            EndTran();
        }

        private void EndTran()
        {
            oTranConn.Dispose();
            oTran = null;
            oTranConn = null;
        }

        private DbConnection Open()
        {
            DbConnection oConn = oFactory.CreateConnection();
            oConn.ConnectionString = sConnString;
            oConn.Open();
            return oConn;
        }

        private bool Run(string sSQL, DbParameter[] oPars, ref string sErr, Action<DbCommand> oWork)
        {
            DbConnection oConn = null;
            try
            {
                oConn = oTran == null ? Open() : oTranConn;
                using (DbCommand cmd = oFactory.CreateCommand())
                {
                    cmd.Connection = oConn;
                    cmd.Transaction = oTran;
                    cmd.CommandText = sSQL;
                    if (oPars != null) cmd.Parameters.AddRange(oPars);
                    oWork(cmd);
                    // Clearing detaches the caller's parameters, as providers such as SqlClient
                    // refuse a parameter that still belongs to another command.
                    cmd.Parameters.Clear();
                }
                return true;
            }
            catch (Exception e)
            {
                sErr = e.Message;
                return false;
            }
            finally
            {
                // Only a connection Run opened itself is disposed; the transaction's connection
                // lives on until EndTran.
                if (oTran == null && oConn != null) oConn.Dispose();
            }
        }
    }
}
