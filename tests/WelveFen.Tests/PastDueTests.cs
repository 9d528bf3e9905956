/*
 * Sends past-due notices through the form to the server that the constructor starts, signed in as
 * YARD1, and reads back what reached PDUES. Fill enters one invoice line, Send posts it, and
 * NoticesAtPdues collects the bodies sent by YARD1. Invoices 45 and 50 days old go through, while
 * one 44 days old is refused.
 */
using System.Windows.Forms;
using WelveFen.Services;
using WelveFen.UI;
using Xunit;

namespace WelveFen.Tests
{
    public class PastDueTests : StoreTest
    {
        public PastDueTests() => StartStub();

        private frmPastDues Fill(DateTime invoiceDate)
        {
            var form = new frmPastDues(Settings, Db);
            form.Show();
            // The code is entered padded and in lower case, and the first test expects "YARD2 " in
            // YardCode.
            form.SetToCode(" yard2 ");
            Ui.Get<DateTimePicker>(form, "dtpDate1").Value = invoiceDate;
            Ui.Get<TextBox>(form, "txtInvoiceNo1").Text = "INV1";
            Ui.Get<TextBox>(form, "txtPONos1").Text = "PO1";
            Ui.Get<TextBox>(form, "txtPartDescip1").Text = "Door";
            Ui.Get<TextBox>(form, "txtOrdered1").Text = "Sam";
            Ui.Get<TextBox>(form, "txtPrice1").Text = "120";
            Ui.Get<RichTextBox>(form, "txtComments").Text = "Please pay";
            return form;
        }

        /// <summary>
        /// Task.Run moves the await off the Windows Forms synchronization context that StoreTest
        /// installs, so blocking on Result cannot deadlock the UI thread.
        /// </summary>
        private List<string?> NoticesAtPdues() =>
            Task.Run(() => new ApiClient().GetMessagesAsync("PDUES", "pdues-key", 0)).Result!.messages!
                .Where(m => m.msgfrom == "YARD1").Select(m => m.msg).ToList();

        [Fact]
        public void ANoticeOf45DaysArrivesAtPduesAsTheFormsXmlWhateverTheCulture()
        {
            var date = DateTime.Today.AddDays(-45);
            var form = Fill(date);
            var culture = Thread.CurrentThread.CurrentCulture;
            // In de-DE the date would read day.month.year, but the expected XML holds
            // month/day/year plus a space, so the form's date text must not follow the thread
            // culture.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // No steps are given, so Modal only closes a stray dialog after 20 seconds. A
                // successful send disposes the form, and Pump waits for that.
                Ui.Modal(() => Ui.Click(form, "btnSend"));
                Ui.Pump(() => form.IsDisposed);
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            Assert.Equal(new[]
            {
                "<PastDue><Item1><YardCode>YARD2 </YardCode><TransactionDate>" + $"{date.Month:00}/{date.Day:00}/{date.Year}" + " </TransactionDate>" +
                "<InvoiceNumber>INV1</InvoiceNumber><PoNumber>PO1</PoNumber><PartDescription>Door</PartDescription>" +
                "<OrderBy>Sam</OrderBy><Price>120</Price><Comment>Please pay</Comment></Item1></PastDue>"
            }, NoticesAtPdues());
        }

        [Fact]
        public void MarkupTypedInAFieldArrivesAsTextOfItsElement()
        {
            var form = Fill(DateTime.Today.AddDays(-50));
            Ui.Get<TextBox>(form, "txtPartDescip1").Text = "Door & <hinge>";
            Ui.Get<RichTextBox>(form, "txtComments").Text = "Pay <now>";
            Ui.Modal(() => Ui.Click(form, "btnSend"));
            Ui.Pump(() => form.IsDisposed);

            // Parse succeeds only if & and < were escaped when the XML was built, and the elements
            // then read back as the typed text.
            var item = System.Xml.Linq.XElement.Parse(NoticesAtPdues().Single()).Element("Item1")!;
            Assert.Equal("Door & <hinge>", (string?)item.Element("PartDescription"));
            Assert.Equal("Pay <now>", (string?)item.Element("Comment"));
        }

        [Fact]
        public void ANoticeOf44DaysIsRefusedAndNotSent()
        {
            using var form = Fill(DateTime.Today.AddDays(-44));
            string? refusal = null;

            // Send blocks on the refusal dialog, so the step polls until a modal form titled Past
            // Dues exists and then closes it, letting the click return.
            Ui.Modal(() => Ui.Click(form, "btnSend"), () =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "Past Dues");
                if (box == null) return false;
                refusal = box.Text;
                box.Close();
                return true;
            });

            // refusal is set only when that dialog was found, so this checks that it appeared.
            Assert.Equal("Past Dues", refusal);
            Assert.False(form.IsDisposed);
            Assert.Empty(NoticesAtPdues());
        }
    }
}
