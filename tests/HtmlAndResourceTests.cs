using System;
using System.IO;
using System.Linq;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Xunit;

namespace Dorlalix.P5.Adhoc.Tests
{
    public class HtmlAndResourceTests
    {
        [Fact]
        public void HtmlFolderLoadsAndSavesWithItsLinkedFiles()
        {
            // Separate source and target folders let the saved copy be compared file by file with
            // the original, without the save overwriting what it read.
            string source = ReportXmlTests.NewFolder();
            string target = ReportXmlTests.NewFolder();
            // The nested folder gives the image a linked name with two folder levels, so the save
            // must recreate subfolders under the target.
            Directory.CreateDirectory(Path.Combine(source, "img", "icons"));
            // The page names only the image; the non-ASCII character checks that the HTML text is
            // read and written back without losing characters.
            File.WriteAllText(Path.Combine(source, "index.html"), "<html><img src='img/icons/a.png'/>ü</html>");
            // The page never references style.css, yet the assertion below expects it among the
            // linked objects. The loader therefore collects files in the folder beyond those named
            // in the HTML.
            File.WriteAllText(Path.Combine(source, "style.css"), "p { color: red }");
            File.WriteAllBytes(Path.Combine(source, "img", "icons", "a.png"), new byte[] { 137, 80, 0, 255 });

            // LoadFromFile has to run before GetProduct, which hands out the loaded P5HtmlData.
            LoadP5HtmlDataFromFile load = new LoadP5HtmlDataFromFile(source, "index.html");
            load.LoadFromFile();
            P5HtmlData html = load.GetProduct();
            new SaveP5HtmlDataToFile(html, target, "index.html").SaveToFile();

            // Linked names use '/' as separator, as in "img/icons/a.png". They are sorted
            // ordinally so the check does not depend on the order the loader returns them in.
            Assert.Equal(new[] { "img/icons/a.png", "style.css" }, html.GetLinkedObjects().Select(o => o.GetName()).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(File.ReadAllText(Path.Combine(source, "index.html")), html.GetHtml());
            Assert.Equal(html.GetHtml(), File.ReadAllText(Path.Combine(target, "index.html")));
            // On disk the nested name is rebuilt with Path.Combine, so the byte comparison uses
            // the platform separator while linked names keep '/'.
            foreach (string name in new[] { "style.css", Path.Combine("img", "icons", "a.png") })
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(source, name)), File.ReadAllBytes(Path.Combine(target, name)));
            }
        }

        [Fact]
        public void HtmlLinkedObjectOutsideTheFolderIsRefused()
        {
            // The target is a subfolder of parent, so a name of "../x" would resolve to parent/x;
            // that is the file checked for afterwards.
            string parent = ReportXmlTests.NewFolder();
            string target = Path.Combine(parent, "out");
            Directory.CreateDirectory(target);
            P5HtmlData html = new P5HtmlData("<p/>");
            P5HtmlLinkedObject escape = new P5HtmlLinkedObject();
            escape.SetName("../x");
            escape.SetBase64(Convert.ToBase64String(new byte[] { 1 }));
            html.AddLinkedObject(escape);

            Assert.Throws<AdhocError>(() => new SaveP5HtmlDataToFile(html, target, "index.html").SaveToFile());
            // Besides throwing, the save must not have written the escaping file beside the target
            // folder.
            Assert.False(File.Exists(Path.Combine(parent, "x")));
        }

        [Fact]
        public void ResourcesLoadAndSaveTextAndBinaryFilesUnchanged()
        {
            string folder = ReportXmlTests.NewFolder();
            // The newline and non-ASCII character make the byte comparison below sensitive to any
            // change of encoding or line endings.
            File.WriteAllText(Path.Combine(folder, "a.xslt"), "<xsl:stylesheet>\n  é\n</xsl:stylesheet>");
            // Casting wraps values past 255: i = 256 gives 0 and i = 299 gives 43. Every byte
            // value from 0 to 255 therefore appears at least once.
            byte[] bytes = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(folder, "b.bin"), bytes);

            AdhocResource text = AdhocResource.LoadFromFile(Path.Combine(folder, "a.xslt"), AdhocResourceType.astText);
            AdhocResource binary = AdhocResource.LoadFromFile(Path.Combine(folder, "b.bin"), AdhocResourceType.astBinary);
            text.SaveToFile(Path.Combine(folder, "a2.xslt"));
            binary.SaveToFile(Path.Combine(folder, "b2.bin"));

            // The resource name is the file name alone, without its folder.
            Assert.Equal("a.xslt", text.GetName());
            Assert.Equal("<xsl:stylesheet>\n  é\n</xsl:stylesheet>", text.GetContent());
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "a.xslt")), File.ReadAllBytes(Path.Combine(folder, "a2.xslt")));
            // A binary resource holds its bytes as Base64 text, while a text resource holds the
            // plain string.
            Assert.Equal(bytes, Convert.FromBase64String(binary.GetContent()));
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(folder, "b2.bin")));
        }

        [Fact]
        public void UrisParseFileAndResourceFormsAndRefuseMalformedOnes()
        {
            AdhocFileUri file = Assert.IsType<AdhocFileUri>(AdhocUri.Parse("file://img/a b.png"));
            AdhocResourceUri resource = Assert.IsType<AdhocResourceUri>(AdhocUri.Parse("resource://id_12"));

            Assert.Equal("img/a b.png", file.GetFileName());
            Assert.Equal(AdhocUriType.autFile, file.GetUriType());
            Assert.Equal("id_12", resource.GetResourceId());
            Assert.Equal("resource://id_12", resource.ToString());
            // "id_12" is accepted but "12-bad" is refused, so the resource id's form is checked at
            // parse time.
            Assert.Throws<AdhocError>(() => AdhocUri.Parse("resource://12-bad"));
            // An empty file name after the scheme is refused.
            Assert.Throws<AdhocError>(() => AdhocUri.Parse("file://"));
            // A scheme other than file or resource is refused.
            Assert.Throws<AdhocError>(() => AdhocUri.Parse("http://host/a.png"));
        }

        [Fact]
        public void ErrorMessagesAreBuiltFromArgumentsAndTranslated()
        {
            // The message text and each argument are each followed by one space. "Item already
            // exists. Id=" + " " + "x" + " " + "3" + " " gives the expected string.
            AdhocError plain = Assert.Throws<AdhocError>(() => AdhocError.Throw("Item already exists. Id=", "x", 3));
            Assert.Equal("Item already exists. Id= x 3 ", plain.Message);

            // The translation is registered on the shared AdhocErrorMessages.INST. It applies to
            // every later error raised with that key in the process, not just in this test.
            AdhocErrorMessages.INST.AddTranslation(AdhocErrorMessages.INCORRECT_COLOR_STRING, "Неверный цвет:");
            AdhocError translated = Assert.Throws<AdhocError>(() => AdhocColor.Parse("blue"));

            // The translated text takes the place of the message and is followed by the argument
            // and a trailing space, as with untranslated messages.
            Assert.Equal("Неверный цвет: blue ", translated.Message);
        }
    }
}
