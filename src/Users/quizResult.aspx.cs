/*
 * Lists every row of new_userQuizResult in a grid and lets the user download that grid as a PDF
 * table. Page_Load sends users without a session back to the sign-in page and rebinds the grid on
 * every request, postbacks included, so Button1_Click always finds the grid filled. The export
 * copies header and data cells into an iTextSharp table, keeping the grid's colours, and writes it
 * straight to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.OleDb;

namespace helloWorld.Users
{
    public partial class quizResult : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            string user = Session["user"].ToString();
            BindGridViewData();



        }


        private void BindGridViewData()
        {
            string strConnString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            using (SqlConnection con = new SqlConnection(strConnString))
            {
                // The adapter opens and closes the connection itself during Fill. The query
                // returns all rows and does not filter by user.
                SqlDataAdapter sda = new SqlDataAdapter("SELECT * FROM new_userQuizResult", con);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                GridView1.DataSource = ds;
                GridView1.DataBind();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The PDF table has one column per grid header cell, so the cells added below fill it
            // left to right and wrap into rows.
            int columnCount = GridView1.HeaderRow.Cells.Count;
            PdfPTable table = new PdfPTable(columnCount);
            foreach (TableCell cell in GridView1.HeaderRow.Cells)
            {
                Font font = new Font();
                font.Color = new BaseColor(GridView1.HeaderStyle.ForeColor);
                PdfPCell pdfCell = new PdfPCell(new Phrase(cell.Text, font));
                pdfCell.BackgroundColor = new BaseColor(GridView1.HeaderStyle.BackColor);
                table.AddCell(pdfCell);
            }
            foreach (GridViewRow row in GridView1.Rows)
            {
                // Only data rows are copied here, because the header row was already written
                // above.
                if (row.RowType == DataControlRowType.DataRow)
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        Font font = new Font();
                        font.Color = new BaseColor(GridView1.RowStyle.ForeColor);
                        PdfPCell pdfCell = new PdfPCell(new Phrase(cell.Text, font));
                        pdfCell.BackgroundColor = new BaseColor(GridView1.RowStyle.BackColor);
                        table.AddCell(pdfCell);
                    }
                }
            }
            Document document = new Document(PageSize.A4, 10, 10, 10, 10);
            PdfWriter.GetInstance(document, Response.OutputStream);
            document.Open();
            document.Add(table);
            document.Close();
            // The PDF bytes go into Response.OutputStream while the document is written.
            // Response.End then stops the page so that no page markup is added to the file.
            Response.ContentType = "application/pdf";
            Response.AppendHeader("content-disposition", "attachment;filename=Employees.pdf");
            Response.Flush();
            Response.End();
        }

    }

}
