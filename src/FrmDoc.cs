using System;
using System.Collections.Generic;
using System.Windows.Forms;

public class FrmDoc : Form
{
    public FrmDoc()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        string fileName = "doc.htm"; // Default file
        WebBrowser webBrowser = new WebBrowser();
        webBrowser.Dock = DockStyle.Fill;

        // Set the HTML content from the file next to the application
        webBrowser.DocumentText = GetHtmlContent(fileName);
        webBrowser.DocumentCompleted += WebBrowser_DocumentCompleted;

        this.Text = fileName;
        this.Controls.Add(webBrowser);
    }
    
    private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        // Set form width based on content width
        WebBrowser webBrowser = (WebBrowser)sender;
        // The page has finished loading here, so the scroll width covers the full content.
        this.Width = webBrowser.Document.Body.ScrollRectangle.Width + 20; // Add some padding
    }

    private string GetHtmlContent(string fileName)
    {
        string htmlContent = string.Empty;

        try
        {
            // Get the file path relative to the running application directory
            // StartupPath ties the lookup to the program folder, whatever the working directory.
            string filePath = System.IO.Path.Combine(Application.StartupPath, fileName);
            htmlContent = System.IO.File.ReadAllText(filePath);

            // Replace image paths in the HTML content
            string htmlDirectory = System.IO.Path.GetDirectoryName(filePath);
            htmlContent = ReplaceImagePaths(htmlContent, htmlDirectory);
        }
        catch (Exception ex)
        {
            // On failure the empty string is returned, so the window opens blank.
            MessageBox.Show("Error reading HTML file: " + ex.Message);
        }

        return htmlContent;
    }
    
    private string ReplaceImagePaths(string htmlContent, string htmlDirectory)
    {
        // Find all image paths in the HTML content
        string pattern = "<img[^>]+src\\s*=\\s*['\"]([^'\"]+)['\"][^>]*>";
        System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(htmlContent, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        HashSet<string> replacedPaths = new HashSet<string>();

        // Iterate over matches to replace image paths
        foreach (System.Text.RegularExpressions.Match match in matches)
        {
            string imagePath = match.Groups[1].Value;
            // The replace below rewrites every src with this path, so repeating a path would
            // prepend the directory twice. An absolute address (web, data) stays as it is.
            if (!replacedPaths.Add(imagePath) || Uri.TryCreate(imagePath, UriKind.Absolute, out Uri address))
                continue;
            // Path.Combine returns a rooted src unchanged, so absolute paths stay as they are.
            string fullImagePath = System.IO.Path.Combine(htmlDirectory, imagePath);
            // Only whole src values equal to the path are rewritten, not other text holding it.
            htmlContent = System.Text.RegularExpressions.Regex.Replace(htmlContent, "(src\\s*=\\s*['\"])" + System.Text.RegularExpressions.Regex.Escape(imagePath) + "(['\"])", m => m.Groups[1].Value + fullImagePath + m.Groups[2].Value, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        return htmlContent;
    }

}
