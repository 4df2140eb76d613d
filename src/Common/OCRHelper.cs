using System.Collections.Generic;

namespace Common
{
    public static class OCRHelper
    {
        /// <summary>
        /// The languages the help pages are in; a new list each time, so callers can't change it.
        /// </summary>
        public static List<Language> SupportedLanguages
        {
            get
            {
                return new List<Language>
                {
                    new Language { Name = "English", Code = "eng" },
                    new Language { Name = "Spanish", Code = "spa" },
                    new Language { Name = "Chinese", Code = "chi" }
                };
            }
        }

        public static List<string> FileTypes
        {
            get
            {
                return new List<string> { ".png", ".jpg" };
            }
        }
    }
}
