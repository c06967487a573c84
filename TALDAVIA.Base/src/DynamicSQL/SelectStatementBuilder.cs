/*
 * Builds the text of a SQL SELECT statement from settable clauses plus the columns held by the
 * base StatementBuilder, and can turn it into a DbCommand with bound parameters. Callers fill
 * Distinct, From, Where, GroupBy, Having, OrderBy and Parameters, then call ToString for the SQL
 * or ToCommand for a command. Clear resets all of it so one builder can be reused. Clause strings
 * go into the SQL unchanged; only the Parameters dictionary carries values apart from the text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace TALDAVIA.Base.DynamicSQL {
    public class SelectStatementBuilder: StatementBuilder {
        private bool _distinct;
        /// <summary>
        /// Sources for the FROM clause; each item is written with its ToString, and items are
        /// joined by commas.
        /// </summary>
        private readonly IList _from = new ArrayList();
        private string _group_by = string.Empty;
        private string _having = string.Empty;
        private string _order_by = string.Empty;
        /// <summary>
        /// Keys use the dialect's string comparer, so two names the dialect treats as equal map to
        /// one entry.
        /// </summary>
        private readonly Dictionary<string, object> _parameters;
        private string _where = string.Empty;

        public SelectStatementBuilder(): this(Dialect.Default) {
        }

        public SelectStatementBuilder(Dialect dialect): base(dialect) {
            _parameters = new Dictionary<string, object>(Dialect.StringComparer);
        }

        public bool Distinct {
            get { return _distinct; }
            set { _distinct = value; }
        }

        public IList From {
            get { return _from; }
        }

        public string GroupBy {
            get { return _group_by; }
            set { _group_by = value; }
        }

        public string Having {
            get { return _having; }
            set { _having = value; }
        }

        public string OrderBy {
            get { return _order_by; }
            set { _order_by = value; }
        }

        public Dictionary<string, object> Parameters {
            get { return _parameters; }
        }

        public string Where {
            get { return _where; }
            set { _where = value; }
        }

        public override void Clear() {
            _distinct = false;

            _from.Clear();

            _where = string.Empty;

            _group_by = string.Empty;
            _having = string.Empty;

            _order_by = string.Empty;

            _parameters.Clear();

            base.Clear();
        }

        /// <summary>
        /// Each call asks the factory for a new command and sets its text from ToString. It then
        /// adds one provider parameter per Parameters entry, with the key as the name unchanged and
        /// the entry's current value.
        /// </summary>
        public DbCommand ToCommand(DbCommandFactory createCommand) {
            DbCommand command = createCommand();

            command.CommandText = ToString();

            foreach (KeyValuePair<string, object> parameter in Parameters) {
                DbParameter p = command.CreateParameter();

                p.Value = parameter.Value;
                p.ParameterName = parameter.Key;

                command.Parameters.Add(p);
            }

            return command;
        }

        public override string ToString() {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");

            // DISTINCT
            if (_distinct) {
                sb.Append("DISTINCT ");
            }

            // With no columns the select list is a star, e.g. SELECT * FROM T.
            if (_columns.Count == 0) {
                sb.Append('*');
            } else {
                // A comma is written only once the output has grown past this mark, so the first
                // column gets none.
                int saved = sb.Length;

                foreach (Column column in _columns) {
                    if (sb.Length > saved) {
                        sb.Append(',');
                    }

                    // Ordinary columns render themselves; constant columns are written as a
                    // literal followed by AS and a name.
                    if (!(column is ConstantColumn)) {
                        sb.Append(column.ToString());
                    } else {
                        string name = column.Name;

                        // The alias replaces the name only when it is set and the dialect does not
                        // count it equal to the name.
                        if (!string.IsNullOrEmpty(column._alias) && !this.Dialect.Equals(column._name, column._alias)) {
                            name = column.Alias;
                        }

                        // String constants are quoted with embedded single quotes doubled, e.g.
                        // it's becomes 'it''s'. Other values use their ToString text.
                        string value = (column.Value is string) ? "'" + ((string)column.Value).Replace("'", "''") + "'" : column.Value.ToString();

                        sb.Append(value).Append(" AS ").Append(name);
                    }
                }
            }

            sb.Append(" FROM ");

            for (int i = 0; i < _from.Count; i++) {
                if (i > 0) {
                    sb.Append(',');
                }

                sb.Append(_from[i].ToString());
            }

            if (!string.IsNullOrEmpty(_where)) {
                // The parentheses keep the caller's expression as one group, e.g. a=1 OR b=2 gives
                // WHERE (a=1 OR b=2).
                sb.Append(" WHERE ").Append('(').Append(_where).Append(')');
            }

            // GROUP BY
            if (!string.IsNullOrEmpty(_group_by)) {
                sb.Append(" GROUP BY ").Append(_group_by);
            }

            // HAVING
            if (!string.IsNullOrEmpty(_having)) {
                sb.Append(" HAVING ").Append('(').Append(_having).Append(')');
            }

            // ORDER_BY
            if (!string.IsNullOrEmpty(_order_by)) {
                sb.Append(" ORDER BY ").Append(_order_by);
            }

            return sb.ToString();
        }
    }
}
