/*
 * Tests build a temporary folder with a kb subfolder holding circ_files.xsd, point the validator
 * at that folder and validate in-memory documents against the schema. Validate returns the
 * problems it finds: none for a valid document, exactly one for a schema break and at least one
 * for XML that is not well formed.
 */
using System.IO;
using System.Text;
using FTValidate;
using Xunit;

namespace EvviVan.Tests
{
    public class XmlValidatorTests
    {
        [Fact]
        public void Validate_ReportsDocumentThatBreaksTheSchemaUnderKb()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "kb"));
            File.WriteAllText(Path.Combine(dir, "kb", "circ_files.xsd"),
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='circ'><xs:complexType>" +
                "<xs:attribute name='version' type='xs:int' use='required'/></xs:complexType></xs:element></xs:schema>");
            var validator = new XmlValidator(dir);

            Assert.Empty(validator.Validate(new MemoryStream(Encoding.UTF8.GetBytes("<circ version='5'/>"))));
            // version must be an xs:int, so 'x' yields exactly one problem.
            Assert.Single(validator.Validate(new MemoryStream(Encoding.UTF8.GetBytes("<circ version='x'/>"))));
        }

        [Fact]
        public void Validate_ReportsMalformedDocument()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "kb"));
            File.WriteAllText(Path.Combine(dir, "kb", "circ_files.xsd"),
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='circ'/></xs:schema>");

            // <a> is never closed, so the document is not well formed, and the failure comes back
            // as a reported problem rather than an exception.
            Assert.NotEmpty(new XmlValidator(dir).Validate(new MemoryStream(Encoding.UTF8.GetBytes("<circ><a></circ>"))));
        }
    }
}
