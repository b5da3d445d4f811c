/*
 * Plain data holder for one filter field on the query form. It holds an identifier, a display
 * label, a default search term, the allowed option values and an area-query flag.
 * QueryTaskViewModel builds six of these.
 */
namespace MPACT.Models
{
    using System.ComponentModel.DataAnnotations;

    using VelteLix.DataSources;

    public class Query
    {
        private string id;
        private string[] options;
        private string term;
        private string label;
        private bool isAreaQuery;

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string[] Options
        {
            get { return this.options; }
            set { this.options = value; }
        }

        public string Term
        {
            get { return this.term; }
            set { this.term = value; }
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public bool IsAreaQuery
        {
            get { return this.isAreaQuery; }
            set { this.isAreaQuery = value; }
        }
    }
}
