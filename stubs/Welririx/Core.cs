// Stand-in for the Welririx framework core (Welririx.Core): results, the server application
// (components by moniker, local strings, clock), converters, defaults and the current user.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace Welririx.Core
{
    public enum ResultSeverity
    {
        Error,
        Critical,
        Severe,
        SEVERE
    }

    /// <summary>
    /// Outcome of an operation: a list of entries; success while it holds none.
    /// </summary>
    public class Result
    {
        public class Entry
        {
            public object Source;
            public long Code;
            public ResultSeverity Severity;
            public string Message;
            public Exception Exception;
        }

        private readonly List<Entry> m_entries = new List<Entry>();
        private bool m_noDataFound;

        public Result()
        {
        }

        public Result(object source, long code, ResultSeverity severity, string message)
            : this(source, code, severity, message, null)
        {
        }

        public Result(object source, long code, ResultSeverity severity, string message, Exception ex)
        {
            m_entries.Add(new Entry { Source = source, Code = code, Severity = severity, Message = message, Exception = ex });
        }

        public static Result Success
        {
            get { return new Result(); }
        }

        /// <summary>
        /// A successful result that says the load found no row.
        /// </summary>
        public static Result NoDataFound
        {
            get { return new Result { m_noDataFound = true }; }
        }

        public bool IsSuccess
        {
            get { return m_entries.Count == 0; }
        }

        public bool IsNoDataFound
        {
            get { return m_noDataFound; }
        }

        public static Result operator +(Result left, Result right)
        {
            Result merged = new Result();
            foreach (Result part in new[] { left, right })
            {
                if (part != null)
                {
                    merged.m_entries.AddRange(part.m_entries);
                    merged.m_noDataFound |= part.m_noDataFound;
                }
            }
            return merged;
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, m_entries.Select(e => e.Severity + ": " + e.Message + (e.Exception != null ? " (" + e.Exception.Message + ")" : "")));
        }
    }

    /// <summary>
    /// The user of the session. Its licence check stands in for the licence server and always refuses.
    /// </summary>
    public class UserContext
    {
        public string Name = "admin";

        public bool HasLicense(string p_sLicenseName)
        {
            return false;
        }
    }

    /// <summary>
    /// Localized strings: one table per owner class, embedded beside it as Namespace.Class.resources.
    /// </summary>
    public class LocalStrings
    {
        public string LoadLocalString(string id, object owner = null, params string[] args)
        {
            string text = null;
            if (owner != null)
            {
                Type type = owner.GetType();
                try
                {
                    text = new ResourceManager(type.FullName, type.Assembly).GetString(id, CultureInfo.InvariantCulture);
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            if (text == null)
            {
                return id;
            }
            return args != null && args.Length > 0 ? string.Format(text, args) : text;
        }

        public Result LoadLocalString(ref string text, object owner, string id, params string[] args)
        {
            text = LoadLocalString(id, owner, args);
            return Result.Success;
        }
    }

    public static class ServerApplication
    {
        private static readonly LocalStrings m_strings = new LocalStrings();

        public static LocalStrings Strings
        {
            get { return m_strings; }
        }

        /// <summary>
        /// Creates the component whose full type name is the moniker; null when no loaded assembly holds it.
        /// </summary>
        public static object NewComponent(string moniker, UserContext user)
        {
            Type type = FindType(moniker);
            return type == null ? null : Activator.CreateInstance(type);
        }

        /// <summary>
        /// The type of that full name in the loaded assemblies, or in the assemblies beside them.
        /// </summary>
        public static Type FindType(string fullName)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType(fullName, false);
                    if (type != null)
                    {
                        return type;
                    }
                }
                foreach (string file in System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Welririx*.dll"))
                {
                    System.Reflection.Assembly.LoadFrom(file);
                }
            }
            return null;
        }

        public static DateTime GetDateNow()
        {
            return DateTime.Now;
        }
    }

    public static class NullDefault
    {
        public const int IntDefault = 0;
        public const string StringDefault = "";
        public const bool BoolDefault = false;
    }

    public static class Converter
    {
        public static int CastToInt(object value)
        {
            if (value == null || value is DBNull)
            {
                return NullDefault.IntDefault;
            }
            if (value is Enum)
            {
                return Convert.ToInt32(value);
            }
            int result;
            if (int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return NullDefault.IntDefault;
        }

        /// <summary>
        /// An enum gives its name.
        /// </summary>
        public static string CastToString(object value)
        {
            if (value == null || value is DBNull)
            {
                return NullDefault.StringDefault;
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static bool StringToBoolean(string value)
        {
            switch ((value ?? "").Trim().ToUpperInvariant())
            {
                case "Y":
                case "YES":
                case "TRUE":
                case "1":
                case "ON":
                    return true;
                default:
                    return false;
            }
        }
    }
}
