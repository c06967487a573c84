/*
 * Builds a parameterised INSERT statement from a target table name and the inherited column map,
 * and can fill a DbCommand with the matching text and parameters. ToString lists the delimited
 * column names and then their parameter names, both in the map's enumeration order.
 * ToCommandParameters binds each column's value under that same parameter name.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace TALDAVIA.Base.DynamicSQL
{
   public class InsertStatementBuilder : StatementBuilder
   {
      #region Property

      public string Into
      {
         get { return _into; }
         set { _into = value; }
      }

      #endregion Property

      #region Fields

      private string _into = String.Empty;

      #endregion Fields

      #region Constructors

      public InsertStatementBuilder()
          : this(Dialect.Default)
      {
      }

      public InsertStatementBuilder(Dialect dialect)
          : base(dialect)
      {
      }

      #endregion Constructors

      #region Methods

      public override void Clear()
      {
         base.Clear();
         _into = String.Empty;
      }

      public DbCommand ToCommand(DbCommandFactory createCommand)
      {
         // The factory is called with no arguments and must return a command; its text and
         // parameters are overwritten here.
         DbCommand command = createCommand();
         command.CommandText = this.ToString();
         this.ToCommandParameters(command);
         return command;
      }

      public void ToCommandParameters(DbCommand command)
      {
         // Clearing first lets a command be reused without stale or duplicate parameters.
         command.Parameters.Clear();
         foreach (Column column in _columns)
         {
            DbParameter parameter = command.CreateParameter();
            parameter.SourceColumn = column.Name;
            parameter.Value = column.Value;
            // Must match the placeholder that ToString writes, which is why both use
            // column.Parameter.
            parameter.ParameterName = column.Parameter;
            command.Parameters.Add(parameter);
         }
      }

      public override string ToString()
      {
         StringBuilder builder = new StringBuilder();

         // For Into "my table" and columns "a" and "b", this gives "INSERT INTO [my
         // table](a,b)VALUES(@a,@b)".
         builder.Append("INSERT INTO ").Append(new Identifier(_into, this.Dialect).Name);
         builder.Append('(');
         int start = builder.Length;
         foreach (Column c in _columns)
         {
            if (builder.Length > start)
            {
               builder.Append(',');
            }
            builder.Append(c.Name);
         }
         builder.Append(')');
         builder.Append("VALUES");
         builder.Append('(');
         start = builder.Length;
         foreach (Column c in _columns)
         {
            if (builder.Length > start)
            {
               builder.Append(',');
            }
            builder.Append(c.Parameter);
         }
         builder.Append(')');

         return builder.ToString();
      }

      #endregion Methods
   }
}
