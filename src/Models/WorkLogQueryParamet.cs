/*
 * Request bodies for listing logs by optional date range and page, and for opening one log with
 * one detail.
 */
using System;

namespace ProjectManageMobile.Models
{
    public class WorkLogQueryParamet
    {
        public DateTime? CreateDateStart { get; set; }
        public DateTime? CreateDateEnd { get; set; }
        public int page { get; set; }
    }

    public class WorkLogDetailQueryParamet
    {
        public string id { get; set; }
        public string detailId { get; set; }
    }
}
