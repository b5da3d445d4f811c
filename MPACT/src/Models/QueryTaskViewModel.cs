/*
 * Builds the model for the query form from the distinct field values gathered by the home
 * controller. It creates six Query entries in a fixed order, each pairing one field's options with
 * an id, a label and a default term. It also builds a text date range. Status defaults to the term
 * Open, and the four area fields are flagged as area queries. The date range runs from the most
 * recent Saturday at or before now back six days to the Sunday before it.
 */
namespace MPACT.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class QueryTaskViewModel
    {
        private Query[] queries;
        private string dateRange;

        public QueryTaskViewModel(
            string[] statuses,
            short?[] ratings,
            string[] districts,
            string[] precincts,
            string[] sectors,
            string[] hoods,
            string[] categories)
        {
            // Entries keep this order in Queries.
            var queryFields = new List<Query>
                {
                    new Query
                        {
                            Id = "Status",
                            Label = "Status:",
                            Term = "Open",
                            Options = statuses
                        },
                    new Query
                        {
                            Id = "CouncilDistrict",
                            Label = "Council District:",
                            Term = string.Empty,
                            Options = districts,
                            IsAreaQuery = true
                        },
                    new Query
                        {
                            Id = "Precinct",
                            Label = "Precinct:",
                            Term = string.Empty,
                            Options = precincts,
                            IsAreaQuery = true
                        },
                    new Query
                        {
                            Id = "Sector",
                            Label = "Sector:",
                            Term = string.Empty,
                            Options = sectors,
                            IsAreaQuery = true
                        },
                     new Query
                         {
                             Id = "Neighborhood",
                             Label = "Neighborhood:",
                             Term = string.Empty,
                             Options = hoods,
                             IsAreaQuery = true
                         },
                    new Query
                        {
                            Id = "Category",
                            Label = "Category:",
                            Term = string.Empty,
                            Options = categories
                        }
                };

            // If now is a Wednesday, this is the Saturday three days earlier at midnight; if now
            // is a Saturday, it is today at midnight.
            DateTime endingSaturday = GetFirstDateOfWeek(DateTime.Now, DayOfWeek.Saturday);
            DateTime startingSunday = endingSaturday.Subtract(new TimeSpan(6, 0, 0, 0));

            this.Queries = queryFields.ToArray();
            // Formatting uses the current culture's month names, and dd keeps a leading zero for
            // days below ten.
            this.DateRange = startingSunday.ToString("MMMM dd, yyyy") + " - " + endingSaturday.ToString("MMMM dd, yyyy");
        }

        public Query[] Queries
        {
            get { return this.queries; }
            set { this.queries = value; }
        }

        public string DateRange
        {
            get { return this.dateRange; }
            set { this.dateRange = value; }
        }

        /// <summary>
        /// Steps back one day at a time until the weekday matches, which takes at most six steps.
        /// It then subtracts the original time of day so the result falls at midnight.
        /// </summary>
        private static DateTime GetFirstDateOfWeek(DateTime dayInWeek, DayOfWeek firstDay)
        {
            DateTime firstDayInWeek = dayInWeek;
            while (firstDayInWeek.DayOfWeek != firstDay)
            {
                firstDayInWeek = firstDayInWeek.AddDays(-1);
            }

            return firstDayInWeek.Subtract(dayInWeek.TimeOfDay);
        }
    }
}
