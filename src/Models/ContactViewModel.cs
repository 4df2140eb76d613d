/*
 * Holds the contact form's fields, with data-annotation rules that MVC checks during model
 * binding.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace OCRReaderMVCWeb.Models
{
    public class ContactViewModel
    {
        /// <summary>
        /// Accepts ASCII letters, digits and spaces only: "Ann Lee 2" passes, "Zoë" fails.
        /// </summary>
        [Required(ErrorMessage = "Contact Name is Required")]
        [RegularExpression("^[a-zA-Z0-9 ]+$", ErrorMessage = "Name should be alphanumeric")]
        public string ContactName { get; set; }

        [Required(ErrorMessage = "Email is Required")]
        [EmailAddress(ErrorMessage = "Email is invalid")]
        public string Email { get; set; }

        /// <summary>
        /// AllowHtml lets Subject and Message skip request validation's markup check, leaving the
        /// controller's character rule as the filter. The lengths count characters, so Subject
        /// takes 10 to 150 and Message 10 to 500.
        /// </summary>
        [AllowHtml]
        [Required(ErrorMessage = "Subject is Required")]
        [MinLength(10, ErrorMessage = "Minimum 10 Characters Required For Subject")]
        [MaxLength(150, ErrorMessage = "Maximum 150 Characters Allowed For Subject")]
        public string Subject { get; set; }

        [AllowHtml]
        [Required(ErrorMessage = "Message is required")]
        [MinLength(10, ErrorMessage = "Minimum 10 Characters Required For Message")]
        [MaxLength(500, ErrorMessage = "Maximum 500 Characters Allowed For Message")]
        public string Message { get; set; }
    }
}
