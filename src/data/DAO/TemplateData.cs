namespace com.rennebex.kybernetes.data.DAO
{
    public class TemplateData
    {
        private int templateid;
        private string category;
        private int categID;
        private string contents;
        private int forecastMin;
        private string project;
        private string tags;
        public int TemplateId
        {
            get { return templateid; }
            set { templateid = value; }
        } 

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public int CategID
        {
            get { return categID; }
            set { categID = value; }
        }

        public string Contents
        {
            get { return contents; }
            set { contents = value; }
        }

        public int ForecastMin
        {
            get { return forecastMin; }
            set { forecastMin = value; }
        }

        public string Project
        {
            get { return project; }
            set { project = value; }
        }

        public string Tags
        {
            get { return tags; }
            set { tags = value; }
        }

        /// <summary>
        /// A blank or whitespace-only project is stored as null so it counts as no project; date,
        /// slot and sort order are not copied and stay at their defaults.
        /// </summary>
        public TaskData getTaskDataFromTemplate()
        {
            return new TaskData()
            {
                CategID = categID,
                Contents = contents,
                ForecastMin = forecastMin,
                Project = string.IsNullOrWhiteSpace(project) ? null : project,
                Tags = tags
            };
        }
    }
}
