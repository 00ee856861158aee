/*
 * Rewrites a file in place, replacing every occurrence of Token with ReplaceWith. The whole file
 * is read into memory and written back.
 */
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace TV4Home.MsBuildTasks
{
    public class ReplaceTokenInFileTask :
        Task
    {
        [Required]
        public string FileName { get; set; }

        [Required]
        public string Token { get; set; }

        [Required]
        public string ReplaceWith { get; set; }

        public bool IsRegexToken { get; set; }

        public override bool Execute()
        {
            if (IsRegexToken)
            {
                // ReplaceWith acts as a regex replacement pattern here. For example, Token
                // "v(\d+)" with ReplaceWith "ver$1" turns "v3" into "ver3".
                File.WriteAllText(FileName,
                    Regex.Replace(File.ReadAllText(FileName), Token, ReplaceWith));
            }
            else
            {
                // Literal mode matches ordinally and case-sensitively.
                File.WriteAllText(FileName,
                    File.ReadAllText(FileName).Replace(Token, ReplaceWith));
            }

            return true;
        }
    }
}
