// Stand-in for the CRM module (Welririx.CRM): knowledge-base articles, kept in the store's
// "KnowledgeBase" table and seeded from the embedded KnowledgeBase.xml when that table is empty.
using System.Data;
using System.IO;
using System.Xml;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CRM
{
    /// <summary>
    /// One knowledge-base article.
    /// </summary>
    public class KnowledgeBase : BusinessComponent
    {
        private const string TABLE = "KnowledgeBase";
        private const string KEY = "KnowledgeBaseKey";
        private const string SEED_RESOURCE = "Welririx.KnowledgeBase.xml";

        public KnowledgeBase()
            : base(TABLE, KEY)
        {
            DeclareField("Description", typeof(string), NullDefault.StringDefault);
        }

        public int KnowledgeBaseKey
        {
            get { return Key; }
            set { Key = value; }
        }

        public string Description
        {
            get { return GetField<string>("Description") ?? NullDefault.StringDefault; }
            set { SetField("Description", value); }
        }

        public override Result LoadByKey()
        {
            Seed();
            return base.LoadByKey();
        }

        /// <summary>
        /// All articles (columns KnowledgeBaseKey, Description), by key.
        /// </summary>
        public static DataTable LoadAll()
        {
            DataTable table = Seed();
            DataView view = new DataView(table, "", KEY + " ASC", DataViewRowState.CurrentRows);
            return view.ToTable(TABLE, false, KEY, "Description");
        }

        /// <summary>
        /// The store's table, filled from the embedded articles when it is empty.
        /// </summary>
        private static DataTable Seed()
        {
            DataTable table = new KnowledgeBase().GetTable();
            if (table.Rows.Count == 0)
            {
                XmlDocument document = new XmlDocument();
                using (Stream stream = typeof(KnowledgeBase).Assembly.GetManifestResourceStream(SEED_RESOURCE))
                {
                    if (stream == null)
                    {
                        return table;
                    }
                    document.Load(stream);
                }
                foreach (XmlElement article in document.DocumentElement.GetElementsByTagName("Article"))
                {
                    table.Rows.Add(Converter.CastToInt(article.GetAttribute(KEY)), article.GetAttribute("Description"));
                }
                Core.Data.DataStore.Save();
            }
            return table;
        }
    }
}
