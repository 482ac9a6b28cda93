// Stand-in for the CDR module (Welririx.CDR.Building): the building application type that the
// integrated move-in setup refers to, kept in the store's "BuildingApplicationType" table.
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CDR.Building
{
    /// <summary>
    /// One building application type: a key and its code.
    /// </summary>
    public class BuildingApplicationType : BusinessComponent
    {
        public BuildingApplicationType()
            : base("BuildingApplicationType", "ApplicationTypeKey")
        {
            DeclareField("ApplicationType", typeof(string), NullDefault.StringDefault);
        }

        public int ApplicationTypeKey
        {
            get { return Key; }
            set { Key = value; }
        }

        /// <summary>
        /// The code of the application type.
        /// </summary>
        public string ApplicationType
        {
            get { return GetField<string>("ApplicationType") ?? NullDefault.StringDefault; }
            set { SetField("ApplicationType", value); }
        }

        /// <summary>
        /// Finds the type of the current code and fills the key. An unknown code gives a successful
        /// result that says no data was found, and leaves the key as it was.
        /// </summary>
        public Result GetApplicationTypeByCode()
        {
            DataTable table = GetTable();
            foreach (DataRow row in table.Rows)
            {
                if (string.Equals(Converter.CastToString(row["ApplicationType"]), ApplicationType, System.StringComparison.OrdinalIgnoreCase))
                {
                    ReadRow(row);
                    return Result.Success;
                }
            }
            return Result.NoDataFound;
        }
    }
}
