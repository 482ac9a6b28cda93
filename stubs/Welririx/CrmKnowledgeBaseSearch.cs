// Stand-in for the CRM module's knowledge-base search popup (Welririx.CRM): lists the store's
// knowledge-base articles; picking one closes the popup with the grid's state.
using System.Data;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CRM
{
    public class CRMKnowledgeBaseSearchApplet : ChildVisualApplet
    {
        private const string m_KNOWLEDGEBASEGrid = "gdKnowledgeBase";

        protected override string PageUrl
        {
            get { return PagePath + "/CRMKnowledgeBaseSearch.aspx"; }
        }

        public override Result InitView()
        {
            return OpenModalWindow(PageUrl, 500, 300, "Knowledge Base Search");
        }

        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();
            DataTable articles = KnowledgeBase.LoadAll();
            articles.Columns["KnowledgeBaseKey"].ColumnName = "KnowledgeBase.KnowledgeBaseKey";
            articles.Columns["Description"].ColumnName = "KnowledgeBase.Description";
            Grid grid = FindControl(m_KNOWLEDGEBASEGrid) as Grid;
            if (grid != null)
            {
                result += grid.AddData(articles);
            }
            return result;
        }

        public Result OnSelectKnowledgeBase()
        {
            return CloseModalView(true, GetControlValue(m_KNOWLEDGEBASEGrid));
        }
    }
}
