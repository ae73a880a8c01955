using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using Utiles;


namespace Utiles.Data
{
	/// <remarks>
	/// Clase base para datos basados en conexiones DbConnection. Implementa funcionalidad mínima genérica, dejando la específica a las clases heredadas a través
	/// de métodos abstractos.
	/// <para>Se supone que:</para>
	/// <para>- Las tablas tienen asignada clave primaria. La clave primaria puede ser autoincremental, pero debe ser de tipo Long.</para>
	/// <para>- Las relaciones están adecuadamente definidas entre las tablas. Si hay claves foráneas nulas, la base de datos acepta la eliminación de registros padre.
	///     La relación debe estar indicada en DataSet y debe reflejarse en la base de datos. Uso XSD.exe para generar el dataset rellenando ambas partes.</para>
	/// </remarks>
	public abstract class DatosBase
	{
		/// <summary>
		/// Filled once by CreateDataSet in the constructor; the same instance is also the lock
		/// object for opening and closing the connection.
		/// </summary>
		protected DataSet ds;
		protected DbConnection _dbconnection;
        /// <summary>
        /// One adapter per table, keyed by table name; rebuilt on every OpenDb so the adapters
        /// always use the current connection.
        /// </summary>
        private SortedList<string, DbDataAdapter> _dataAdaptersList;

		#region Métodos abstractos
		protected abstract DataSet CreateDataSet();
		protected abstract void InicializarDataSet();
		protected abstract DbDataAdapter CreateDataAdapter(string commandtext, DbConnection conn);
		protected abstract DbCommandBuilder CreateCommandBuilder(DbDataAdapter da);
		protected abstract void BeforeCreateConnection();
		protected abstract DbConnection CreateConnection();
		protected abstract void AsociarEventosDataAdapter(DbDataAdapter da);
		protected abstract void AfterConnectionOpened(DbConnection connection);
		#endregion

		#region Creación e inicialización base
		/// <summary>
		/// CreateDataSet and InicializarDataSet are virtual calls made from the base constructor,
		/// so they run before the derived constructor body and must not depend on fields it sets.
		/// </summary>
		protected DatosBase()
		{
			ds = CreateDataSet();

			foreach (DataTable tabla in ds.Tables)
			{
				switch (tabla.PrimaryKey.Length)
				{
					// A table without a primary key stops construction; tables with a composite
					// key are only traced and get no local key generation.
					case 0:
						throw new Exception("Existe una tabla en la base de datos sin clave primaria: " + tabla.TableName);
					case 1:
						// A single long key counts down from -1 (-1, -2, -3…), so new local rows
						// carry negative keys that RowUpdating recognises as not yet assigned by
						// the database.
						if (tabla.PrimaryKey[0].DataType == typeof(long))
						{
							tabla.PrimaryKey[0].AutoIncrement = true;
							tabla.PrimaryKey[0].AutoIncrementSeed = -1;
							tabla.PrimaryKey[0].AutoIncrementStep = -1;
						}
						break;
					default:
						Trace.WriteLine("Hay una tabla con clave primaria formada por más de una columna: " + tabla.TableName);
						break;
				}
			}

			// Asigno ON DELETE SET NULL a todas las relaciones que no tienen restricción de clave foránea en el dataset. Si no defino esta regla y se borra
			// un registro del dataset maestro, error inmediato aunque la base de datos tenga asignada cascada.
			// De esa forma, si en la base de datos hay líneas con claves foráneas ajenas al dataset, en lugar de bloquearse el borrado del registro maestro,
			// la clave foránea se pone a null.
			List<DataRelation> relationsToCascade = new List<DataRelation>();
			foreach (DataRelation relacion in ds.Relations)
			{
				if (relacion.ChildKeyConstraint == null)
					relationsToCascade.Add(relacion);
			}

			// Relations are collected first because the Relations collection cannot be changed
			// while it is being enumerated. Adding a relation again creates its constraints, which
			// gives it a ChildKeyConstraint that can take the SetNull rule.
			foreach (DataRelation relacion in relationsToCascade)
			{
				ds.Relations.Remove(relacion);
				DataRelation newrel = ds.Relations.Add(relacion.RelationName, relacion.ParentColumns, relacion.ChildColumns);
				// Asignación sobre la DataRelation: asigna esa regla de borrado (ON DELETE SET NULL) sobre la ForeignKeyConstraint que apunta a la tabla denominada Child
				newrel.ChildKeyConstraint.DeleteRule = System.Data.Rule.SetNull;
			}

			// Dejo el método para el final para poder utilizar los miembros ya creados arriba, y prepararlos (ej: tabla.PrimaryKey, donde PrimaryKey es consecuencia de
			// tabla.Constraints.Add(constraint))
			InicializarDataSet();
		}
		#endregion

		/// <summary>
		/// The command builder derives INSERT, UPDATE and DELETE from the SELECT. OverwriteChanges
		/// makes UPDATE and DELETE match on the primary key alone, so a row changed in the database
		/// by someone else is overwritten without a concurrency error.
		/// </summary>
		private void CreateDataAdapters(DbConnection conn)
		{
			// Creo diccionario con los DataAdapters
            _dataAdaptersList = new SortedList<string, DbDataAdapter>(ds.Tables.Count);

			foreach (DataTable tabla in ds.Tables)
			{
				DbDataAdapter da = CreateDataAdapter("SELECT * FROM " + tabla.TableName, conn);
				DbCommandBuilder dcb = CreateCommandBuilder(da);
				dcb.ConflictOption = ConflictOption.OverwriteChanges;

				_dataAdaptersList.Add(tabla.TableName, da);

                AsociarEventosDataAdapter(da);
			}
		}

		/// <summary>
		/// Para asociar al evento RowUpdating: en los INSERT de filas con clave primaria autoincremental negativa, envía NULL como valor de la clave
		/// </summary>
		protected static void DataAdapter_RowUpdating(Object sender, RowUpdatingEventArgs e)
		{
			if (e.StatementType == StatementType.Insert && e.Command != null)
			{
				// Si la primary key es long y autoincremental, asignamos al parámetro del comando que referencia la columna
				// un valor nulo, para que la base de datos asigne la clave
				DataColumn[] cols = e.Row.Table.PrimaryKey;
				// Only a single-column auto-increment key with a negative value is replaced; rows
				// with a zero or positive key are inserted with their own value.
				if (cols.Length == 1 && cols[0].AutoIncrement && Convert.ToInt64(e.Row[cols[0]])<0)
				{
					IDataParameter parametroClave = null;
					foreach (IDataParameter parametro in e.Command.Parameters)
					{
						// The parameter is matched case-insensitively by source column.
						if (parametro.Direction == ParameterDirection.Input && (string.Compare(parametro.SourceColumn, cols[0].ColumnName, true)==0))
						{
							parametroClave = parametro;
							break;
						}
					}
					// If no input parameter maps to the key column, the insert fails here rather
					// than sending the local negative key to the database.
					if (parametroClave == null)
						throw new MiExcepcion("Error en BuscaParametroEntrada: No encuentro la clave primaria");
					// Como la clave primaria está definida como autoincremental, el INSERT se hará enviando explícitamente un NULL para que trabaje el autoincremental
					// Una vez hecho el insert, DataAdapter_RowUpdated actualiza el valor de la clave primaria de la fila actual
					parametroClave.Value = DBNull.Value;
				}
			}
		}

		protected static void DataAdapter_RowUpdated(Object sender, RowUpdatedEventArgs e)
		{
			// If the adapter already reported an error, it is left as is.
			if (e.Errors != null)
				return;
			if (e.Command == null)
			{
				e.Errors = new Exception("Error en RowUpdated: No se ha generado el comando");
				return;
			}
		
			// last_insert_rowid refers to the latest insert on this connection, so the key must be
			// read here, right after this row's INSERT and before the next one. It runs on the
			// same transaction so it can see the uncommitted insert.
			if (e.StatementType == StatementType.Insert && e.Command != null)
			{
				// Hecho el commit de esta fila, actualizo el valor de la clave primaria en caso de ser autoincremental
				e.Row.AcceptChanges();
				IDbCommand command2 = e.Command.Connection.CreateCommand();
				command2.CommandText = "SELECT last_insert_rowid()";
                command2.Transaction = e.Command.Transaction;
				DataColumn[] cols = e.Row.Table.PrimaryKey;
				// The negative local key is replaced by the key the database assigned. Child rows
				// follow the new value only where their relation's update rule cascades.
				if (cols.Length == 1 && cols[0].AutoIncrement)
					e.Row[cols[0]] = command2.ExecuteScalar();
				command2.Dispose();
			}
			
		}

		/// <summary>
		/// An open connection is closed and a new one is created. The adapters are created outside
		/// the lock.
		/// </summary>
		protected void OpenDb()
		{
			lock (ds)
			{
				if (_dbconnection != null && _dbconnection.State == ConnectionState.Open)
					CloseDb();

				BeforeCreateConnection();

				_dbconnection = CreateConnection();
				if (_dbconnection == null)
					throw new Exception("Connection is null");
				_dbconnection.Open();

				AfterConnectionOpened(_dbconnection);
			}

			CreateDataAdapters(_dbconnection);
		}

		/// <summary>
		/// The in-memory data is cleared only after the commit, so if a step fails the dataset
		/// keeps its rows; the transaction is rolled back and the exception is rethrown.
		/// </summary>
		protected void EmptyDb()
		{
			IDbTransaction trans = null;
			try
			{
				if (_dbconnection == null || _dbconnection.State==ConnectionState.Closed)
					OpenDb();
				IDbCommand sqldel = _dbconnection.CreateCommand();
				trans = _dbconnection.BeginTransaction();
				for (int t=0; t<ds.Tables.Count; t++)
				{
					// Borrado de datos
					sqldel.CommandText = "DELETE FROM " + ds.Tables[t].TableName;
					sqldel.ExecuteNonQuery();
				}
				trans.Commit();
				trans = null;
				ds.Clear();
				// Compactamos la base de datos tras el borrado, fuera de la transacción, donde
				// VACUUM no puede ejecutarse
				sqldel.CommandText = "VACUUM";
				sqldel.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				Trace.WriteLine("Error vaciando la base de datos: " + e);
				if (trans != null)
					trans.Rollback();
				throw;
			}
		}

		protected void CloseDb()
		{
			lock (ds)
			{
				_dbconnection.Close();
			}
		}

		/// <summary>
		/// Devuelve comando inicialmente sin texto
		/// </summary>
		protected IDbCommand CreateCommand()
		{
			if (_dbconnection == null || _dbconnection.State != ConnectionState.Open)
				OpenDb();
			return _dbconnection.CreateCommand();
		}

		protected DbTransaction BeginTransaction()
		{
			if (_dbconnection == null || _dbconnection.State != ConnectionState.Open)
				OpenDb();
			return _dbconnection.BeginTransaction();  // IDTransaction o DBTransaction
		}

		protected void LoadTable(DataTable tabla)
		{
			if (_dbconnection == null || _dbconnection.State != ConnectionState.Open)
				OpenDb();				

			// Throws KeyNotFoundException for a table that was not in the dataset when the
			// adapters were created.
			_dataAdaptersList[tabla.TableName].Fill(tabla);
		}

		/// <summary>
		/// With a null trans, a private transaction is committed here. With the caller's
		/// transaction, the commit is left to the caller, but a failure rolls that transaction back
		/// before rethrowing.
		/// </summary>
		protected void SaveTable(DataTable tabla, DbTransaction trans)
		{
			if (_dbconnection == null || _dbconnection.State != ConnectionState.Open)
				OpenDb();				

			IDbTransaction mitrans = trans;
			if (trans == null)
				mitrans = _dbconnection.BeginTransaction();
			
			try
			{
				_dataAdaptersList[tabla.TableName].Update(tabla);
				
				if (trans == null)
					mitrans.Commit();
			}
			catch
			{
				mitrans.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Returns the number of affected rows. The connection is opened here only when it is
		/// Closed, whereas CreateCommand reopens on any state other than Open.
		/// </summary>
		public int EjecutaEnTransaccion(string texto)
		{
			IDbTransaction trans = null;
			int resultado;
			try
			{
				if (_dbconnection == null || _dbconnection.State==ConnectionState.Closed)
					OpenDb();
				IDbCommand comm = _dbconnection.CreateCommand();
				comm.CommandText = texto;
				trans = _dbconnection.BeginTransaction();
				resultado = comm.ExecuteNonQuery();
				trans.Commit();
			}
			catch (Exception e)
			{
				Trace.WriteLine("Error en EjecutaEnTransaccion: " + e);
				if (trans != null)
					trans.Rollback();
				throw;
			}

			return resultado;
		}

		/// <summary>
		/// Runs without a transaction; ExecuteScalar returns the first column of the first row, or
		/// null when there are no rows.
		/// </summary>
		public object LeerValorUnico(string texto)
		{
			object resultado;
			try
			{
				if (_dbconnection == null || _dbconnection.State==ConnectionState.Closed)
					OpenDb();
				IDbCommand comm = _dbconnection.CreateCommand();
				comm.CommandText = texto;
				resultado = comm.ExecuteScalar();
			}
			catch (Exception e)
			{
				Trace.WriteLine("Error en LeerValorUnico: " + e);
				throw;
			}

			return resultado;
		}
	} // {Class}

} // Namespace
