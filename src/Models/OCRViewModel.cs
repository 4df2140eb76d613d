/*
 * Carries the OCR form's inputs, which are an uploaded file or an image URL and a required
 * language, plus fields for the image path and parsed result.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Common;

namespace OCRReaderMVCWeb.Models
{
    public class OCRViewModel
    {
        public string ImagePath { get; set; }

        [Display(Name = "Paste url to source file (.png or .jpg)")]
        public string ImageUrl { get; set; }
        public string ParsedResult { get; set; }

        [Required(ErrorMessage = "Please select a language")]
        [Display(Name = "Language")]
        public string SelectedLanguage {get; set; }

        [Display(Name = "Load source file (.png or .jpg)")]
        public HttpPostedFileBase ImageFile { get; set; }

        /// <summary>
        /// Read-only, so model binding skips it; each read returns OCRHelper's list.
        /// </summary>
        public List<Language> SupportedLanguages
        {
            get
            {
                return  OCRHelper.SupportedLanguages;
            }
        }
    }
}
