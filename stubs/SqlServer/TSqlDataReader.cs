// Stand-in for System.Data.SqlClient.SqlDataReader (Microsoft SQL Server): gives the values of an
// SQLite reader the .NET types SQL Server gives. SQLite counts, sums and its integer primary keys
// come as Int64 and Double; SQL Server's int columns, count(*) and money sums come as Int32 and Decimal.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TSqlDataReader : DbDataReader
    {
        private readonly SqliteDataReader reader;

        public TSqlDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        private bool IsBigint(int i)
        {
            return reader.GetDataTypeName(i).IndexOf("bigint", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Unlike SqlDataReader, which returns each column in its own type, this stub infers the
        /// type from the SQLite value and its declared type. For example, 5 from any column whose
        /// declared type does not contain bigint comes back as Int32. A double with no declared
        /// type, such as a computed sum, comes back as Decimal.
        /// </summary>
        public override object GetValue(int i)
        {
            object value = reader.GetValue(i);
            if (value is long && !IsBigint(i) && (long)value >= int.MinValue && (long)value <= int.MaxValue)
            {
                return (int)(long)value;
            }
            if (value is double && string.IsNullOrEmpty(reader.GetDataTypeName(i)))
            {
                return Convert.ToDecimal(value);
            }
            return value;
        }

        public override Type GetFieldType(int i)
        {
            Type type = reader.GetFieldType(i);
            if (type == typeof(long) && !IsBigint(i)) return typeof(int);
            if (type == typeof(double) && string.IsNullOrEmpty(reader.GetDataTypeName(i))) return typeof(decimal);
            return type;
        }

        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return reader.Depth; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        /// <summary>
        /// These getters convert the value instead of requiring its exact type. GetInt32 on the
        /// text '5' or GetBoolean on 1 succeeds here, where SqlDataReader throws
        /// InvalidCastException.
        /// </summary>
        public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
        public override char GetChar(int i) { return reader.GetChar(i); }
        public override long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return reader.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
        public override string GetDataTypeName(int i) { return reader.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return reader.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override Guid GetGuid(int i) { return reader.GetGuid(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override string GetName(int i) { return reader.GetName(i); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        /// <summary>
        /// A null column gives an empty string here, where SqlDataReader.GetString throws
        /// SqlNullValueException.
        /// </summary>
        public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
        public override bool IsDBNull(int i) { return reader.IsDBNull(i); }
        public override bool NextResult() { return reader.NextResult(); }
        public override bool Read() { return reader.Read(); }
        public override void Close() { reader.Close(); }
        public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }
    }
}
