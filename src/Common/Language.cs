/*
 * Holds a language's display name and its short code.
 */
namespace Common
{
    public class Language
    {
        public string Name { get; set; }

        public string Code { get; set; }
    }
}
