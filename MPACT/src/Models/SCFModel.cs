/*
 * Entity class that MPACTContext maps to the ReportedData table; HomeController reads its text
 * fields and Rating to fill the query form's option lists.
 */
namespace MPACT.Models
{
    using System.ComponentModel.DataAnnotations;

    public class SCFModel
    {
        [Key]
        public int SCFId { get; set; }

        public string Status { get; set; }

        public short? Rating { get; set; }

        public string CouncilDistrict { get; set; }

        public string Precinct { get; set; }

        public string Sector { get; set; }

        public string Neighborhood { get; set; }

        public string Category { get; set; }

        public short? RequestTypeId { get; set; }
    }
}
