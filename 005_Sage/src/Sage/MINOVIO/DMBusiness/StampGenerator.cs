using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Globalization;
using Sage.Configuration;
using Sage.Diagnostics;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMIndex;

namespace Sage.MINOVIO.DMBusiness
{
  /// <summary>
  /// This is the class that generates the stamps appended to the documents captured by the scanners.
  /// </summary>
  public class StampGenerator
  {
    #region Private Constant Variables
    /// <summary>
    /// The size of "M" in the stamp's default font is one grid cell. Every stamp position, width
    /// and field length is a count of these cells.
    /// </summary>
    const string _measureString = "M";
    const int _horizontalSpacing = 5;
    #endregion

    #region Private Class Variables
    private short _heightPixel;
    private short _widthPixel;
    private DocumentManager _docManager;
    private StampLayoutManager _layoutManager;
    private string _jcCommitment = String.Empty;
    private string _jcJob = String.Empty;
    private string _jcCostCode = String.Empty;
    private string _jcCategory = String.Empty;
    private string _jcExtra = String.Empty;
    #endregion

    #region Public Definitions
    public enum Alignment
    {
      Left,
      Center,
      Right,
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructor to accept the <see cref="DocumentManager"/> class.
    /// </summary>
    /// <param name="dm">An instance of the <see cref="DocumentManager"/> class.</param>
    public StampGenerator(DocumentManager dm)
    {
      _docManager = dm;
    }
    #endregion
     
    #region Public Properties
    /// <summary>
    /// Accessor for the <see cref="StampLayoutManager"/> class.
    /// </summary>
    public StampLayoutManager LayoutManager
    {
      get
      {
        if (_layoutManager == null)
        {
          _layoutManager = new StampLayoutManager();
        }
        return _layoutManager;
      }
    }
    /// <summary>
    /// Accessor for the _jcCommitment variable.
    /// </summary>
    public string JCCommitment
    {
      get
      {
        return _jcCommitment;
      }
      set
      {
        _jcCommitment = value;
      }
    }

    /// <summary>
    /// Accessor for the _jcCostCode variable.
    /// </summary>
    public string JCCostCode
    {
      get
      {
        return _jcCostCode;
      }
      set
      {
        _jcCostCode = value;
      }
    }

    /// <summary>
    /// Accessor for the _jcExtra variable.
    /// </summary>
    public string JCExtra
    {
      get
      {
        return _jcExtra;
      }
      set
      {
        _jcExtra = value;
      }
    }

    /// <summary>
    /// Accessor for the _jcCategory variable.
    /// </summary>
    public string JCCategory
    {
      get
      {
        return _jcCategory;
      }
      set
      {
        _jcCategory = value;
      }
    }

    /// <summary>
    /// Accessor for the _jcJob variable.
    /// </summary>
    public string JCJob
    {
      get
      {
        return _jcJob;
      }
      set
      {
        _jcJob = value;
      }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// This method generates a stamp bitmap that will be appended to each document captured by the scanner.
    /// </summary>
    /// <param name="id">The stamp identifier assigned to that stamp. A particular stamp could be used for "received" another for "reviewed" etc.</param>
    /// <param name="fillValue">Whether to fill the text field values or not. This should be set to TRUE if you want the stamp to include the index values as well.</param>
    /// <param name="dateReceived">The date received value that will be used to fill in the date range. If the value is null, and the fillValue parameter is false, then the value is ignored.</param>
    /// <param name="companyName">The company name that will be used to fill in. If the value is null, and the fillValue parameter is FALSE, then the value is ignored.</param>
    /// <returns>A byte [] representing the bitmap.</returns>
    public byte[] GenerateStamp(string id, bool fillValue, object dateReceived, string companyName)
    {
      ArgumentValidator.ValidateNonNullReference(_docManager, "_docManager", "StampGenerator.GenerateStamp");

      StampLayout stamp = LayoutManager.GetStampById(id);
      if (stamp == null)
      {
        string errMsg = String.Format(Thread.CurrentThread.CurrentCulture, Resources.msgStampNotDefined, id);
        throw new System.ArgumentException(errMsg);
      }

      return GenerateStamp(stamp, fillValue, dateReceived, companyName);
    }

    /// <summary>
    /// This method generates a bitmap that will be appended to all documents inscanned by the scanner.
    /// </summary>
    /// <param name="stamp">An instance of the <see cref="StampLayout"/> class.</param>
    /// <param name="fillValue">Whether to fill the text field values or not. This should be set TRUE if you want the stamp to include the index values as well.</param>
    /// <param name="dateReceived">The date received value that will be used to fill in the date range. If the value is null, and the fillValue parameter is false, then the value is ignored.</param>
    /// <param name="companyName">The company name that will be used to fill in. If the value is null, and the fillValue parameter is FALSE, then the value is ignored.</param>
    /// <returns>A byte [] representing the bitmap.</returns>
    public byte[] GenerateStamp(StampLayout stamp, bool fillValue, object dateReceived, string companyName)
    {
      ArgumentValidator.ValidateNonNullReference(stamp, "stamp", "StampGenerator.GenerateStamp");

      //Setup the Graphics Objects.
      SetGraphicsUnit(_measureString, stamp.DefaultFont, stamp.DefaultFontSize, stamp.DefaultFontStyle);

      DocumentTypeList docTypeList = _docManager.Settings.DocumentTypeList;
      IndexList indexList = _docManager.Settings.IndexList;
      DMDocument dmDoc = _docManager.ActiveDocument;
      // The canvas size is the stamp size in cells times the cell size. For example, 40x6 cells
      // with an 11x15 pixel cell gives 440x90 pixels.
      Bitmap myBitmap = new Bitmap(stamp.Width*_widthPixel ,stamp.Height*_heightPixel ,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
      Graphics myGraphics = Graphics.FromImage(myBitmap);
      using (Brush brush = new SolidBrush(Color.White))
      {
        // The whole canvas is painted white before drawing, so the background never depends on the
        // bitmap's initial contents.
        myGraphics.FillRectangle(brush, new Rectangle(0,0, stamp.Width*_widthPixel, stamp.Height*_heightPixel));
      }

      foreach (StampElement element in stamp.Elements)
      {
        TextFieldElement textFieldElement = element as TextFieldElement;
        if (textFieldElement != null)
        {
          // Only active indexes are drawn, except the reviewed and approved date fields, which are
          // drawn even when inactive.
          if (docTypeList.IsIndexActive(element.Id) || 
            element.Id.Equals("TS_DM_DateReviewed") || element.Id.Equals("TS_DM_DateApproved"))
          {
            string indexString = "";
            Alignment alignment = Alignment.Left;
            if (fillValue)
            {
              object indexValueObject = null;
              // Values come from the active document when there is one. Only without a document do
              // the JobCoding fields fall back to the JC properties.
              if (dmDoc != null)
              {
                indexValueObject = dmDoc.GetIndexValue(element.Id);
              }
              else
              {
                // Kludge-Jam for Job Coding
                if (stamp.Id == "JobCoding" && element.Id == "TS_JC_Job")
                {
                  indexValueObject = this.JCJob;
                }
                if (stamp.Id == "JobCoding" && element.Id == "TS_JC_Extra")
                {
                  indexValueObject = this.JCExtra;
                }
                if (stamp.Id == "JobCoding" && element.Id == "TS_JC_CostCode")
                {
                  indexValueObject = this.JCCostCode;
                }
                if (stamp.Id == "JobCoding" && element.Id == "TS_JC_Category")
                {
                  indexValueObject = this.JCCategory;
                }
                if (stamp.Id == "JobCoding" && element.Id == "TS_JC_Commitment")
                {
                  indexValueObject = this.JCCommitment;
                }
              }
              // Received, Reviewed and Approved are built-in stamp ids with their own formatting.
              // Their date values are stored as Cypress date numbers and must be formatted here.
              if (stamp.Id == "Received")
              {
                alignment = Alignment.Center;
                
                if (element.Id == "TS_DM_DateReceived")
                {
                  if (indexValueObject != null)
                  {
                    // A date stored on the document takes precedence over the dateReceived
                    // argument.
                    indexString = CypressTypeConverter.GetFormattedDateFromCypressDate(Convert.ToDouble(indexValueObject, CultureInfo.InvariantCulture));
                  }
                  else if (dateReceived != null)
                  {
                    indexString = CypressTypeConverter.GetFormattedDateFromCypressDate(Convert.ToDouble(dateReceived, CultureInfo.InvariantCulture));
                  }
                }
                else if (element.Id == "TS_Company")
                {
                  // Only the Received stamp uses the companyName argument. Reviewed and Approved
                  // always read the index's default value.
                  if (!String.IsNullOrEmpty(companyName))
                    indexString = companyName;
                  else
                  {
                    IndexDataReader dr = new IndexDataReader(indexList[element.Id], _docManager.ServiceManager);
                    indexString = dr.GetDefaultIndexValue();
                  }
                }
              }
              else if (stamp.Id == "Reviewed")
              {
                alignment = Alignment.Left;
                if (element.Id == "TS_DM_DateReviewed")
                {
                  if (indexValueObject != null)
                  {
                    indexString = CypressTypeConverter.GetFormattedDateFromCypressDate(Convert.ToDouble(indexValueObject, CultureInfo.InvariantCulture));
                  }
                }
                else if (element.Id == "TS_Company")
                {
                  IndexDataReader dr = new IndexDataReader(indexList[element.Id], _docManager.ServiceManager);
                  indexString = dr.GetDefaultIndexValue();
                }
              }
              else if (stamp.Id == "Approved")
              {
                alignment = Alignment.Left;
                if (element.Id == "TS_DM_DateApproved")
                {
                  if (indexValueObject != null)
                  {
                    indexString = CypressTypeConverter.GetFormattedDateFromCypressDate(Convert.ToDouble(indexValueObject, CultureInfo.InvariantCulture));
                  }
                }
                else if (element.Id == "TS_Company")
                {
                  IndexDataReader dr = new IndexDataReader(indexList[element.Id], _docManager.ServiceManager);
                  indexString = dr.GetDefaultIndexValue();
                }
              }
              else if (indexValueObject != null)
              {
                // For any other stamp the index value must already be a string, because this cast
                // does no conversion.
                indexString = (string)indexValueObject;
              }
            }
            // The element is drawn even when fillValue is false or no value was found. It then
            // shows only its label and field line.
            DrawTextFieldElement(myGraphics, textFieldElement, indexList[element.Id], indexString, alignment);
          }
        }
        else
        {
          TextElement textElement = element as TextElement;
          if (textElement != null)
          {
            DrawTextElement(myGraphics, textElement);
          }
        }
      }

      byte [] returnValue = null;
      // Write the image in BMP format;
      using (MemoryStream stream = new MemoryStream())
      {
        // The image must be saved before the bitmap is disposed. The stream stays readable after
        // that, so ToArray still returns the encoded bytes.
        myBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
        // Dispose of the bitmaps, graphics and pens.
        myBitmap.Dispose();
        myGraphics.Dispose();
        returnValue = stream.ToArray();
      }
      return returnValue;
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// This method draws a particular text field element on the Graphics.
    /// </summary>
    /// <param name="graph">The current Graphics instance.</param>
    /// <param name="element">The StampElement that needs to be drawn.</param>
    /// <param name="index">The Index indicating the text name.</param>
    /// <param name="indexValue">The string indicating the value to be drawn for the elment.
    /// If it is null or empty string, then ignored.</param>
    /// <param name="alignment">An enumeration value indicating the alignment.</param>
    private void DrawTextFieldElement(Graphics graph, TextFieldElement element, Index index, string indexValue, Alignment alignment)
    {
      SolidBrush mySolidBrush = new SolidBrush(element.Color);
      Font stampFont = new Font(element.Font, element.FontSize, element.FontStyle);
      Pen myPen = new Pen(Color.Black, 2);
      // Element positions are in cells and are converted to pixels here.
      int offsetOfXPos = element.Xposition * _widthPixel;
      int offsetOfYPos = element.Yposition * _heightPixel;
      int offsetOfHeightPos = offsetOfYPos;
      //Now do the Text if necessary.
      if (element.Label)
      {
        string textIndexDescription = index.Description;
        // A label needs a non-empty index description. An empty one throws, with the element id as
        // the parameter name.
        if (textIndexDescription.Length <= 0)
        {
          // We need to throw an exception here.
          throw new ArgumentException(Resources.msgIndexDescEmpty, element.Id);
        }
        graph.DrawString(textIndexDescription, stampFont, 
          mySolidBrush, offsetOfXPos, offsetOfYPos);
        SizeF size = graph.MeasureString(textIndexDescription, stampFont);
        // The value starts 5 pixels after the measured label text, and the field line sits 1 pixel
        // below it. Without a label, both stay at the element's own position.
        offsetOfXPos = offsetOfXPos + (int)(size.Width + _horizontalSpacing);
        offsetOfHeightPos = offsetOfYPos + (int)size.Height + 1;
      }

      if (element.FieldLine)
      {
        // The line ends at the element's right edge, which is Xposition plus FieldLength cells.
        graph.DrawLine(myPen, offsetOfXPos, offsetOfHeightPos, 
          (element.Xposition + element.FieldLength) * _widthPixel, offsetOfHeightPos);
      }
      if (indexValue != null && indexValue.Length > 0 )
      {
        RectangleF rect;
        if (alignment == Alignment.Center)
        {
          // Do the measuring of the MeasureString.
          // Find the total index value we have room enought to print, and divide by 2 and add that place.
          SizeF measuredText = graph.MeasureString(indexValue, stampFont);
          // This is half of the space left after the label and the text. For example, a 200 px
          // field with a 60 px label and 80 px of text gives (200 - 60 - 80) / 2 = 30.
          float spaceToCenter = (float)(element.FieldLength*_widthPixel - ((offsetOfXPos - (element.Xposition * _widthPixel))) - measuredText.Width)/2;
          // The width is reduced by the centering offset so that the rectangle still ends at the
          // field's right edge.
          rect = new RectangleF(offsetOfXPos + spaceToCenter, offsetOfYPos, (element.Xposition + element.FieldLength) * _widthPixel - offsetOfXPos - spaceToCenter, (offsetOfHeightPos - offsetOfYPos));
        }
        else
        {
          rect = new RectangleF(offsetOfXPos, offsetOfYPos, (element.Xposition + element.FieldLength) * _widthPixel - offsetOfXPos, (offsetOfHeightPos - offsetOfYPos));
        }
        graph.DrawString(indexValue, stampFont, mySolidBrush, rect);
      }
      //Dispose of all the objects.
      mySolidBrush.Dispose();
      myPen.Dispose();
      stampFont.Dispose();
    }

    /// <summary>
    /// This method draws a particular text element on the Graphics.
    /// </summary>
    /// <param name="graph">The current graphics instance.</param>
    /// <param name="element">The TextElement that needs to be drawn.</param>
    private void DrawTextElement(Graphics graph, TextElement element)
    {
      SolidBrush mySolidBrush = new SolidBrush(element.Color);
      Font stampFont = new Font(element.Font, element.FontSize, element.FontStyle);
      // Static text is drawn at its cell position with no measuring, so nothing limits it to the
      // stamp's width.
      graph.DrawString(element.Text, stampFont, mySolidBrush, element.Xposition * _widthPixel, element.Yposition * _heightPixel);
      //Dispose of all the objects.
      mySolidBrush.Dispose();
      stampFont.Dispose();
    }
    /// <summary>
    /// This method needs to be called first before any other methods are called on the 
    /// Graphics object.
    /// </summary>
    /// <param name="measureString"></param>
    /// <param name="font"></param>
    /// <param name="fontSize"></param>
    /// <param name="fontStyle"></param>
    private void SetGraphicsUnit(string measureString, string font, short fontSize, FontStyle fontStyle)
    {
      //Setup the Graphics Objects.
      Bitmap bmp = new Bitmap(200, 200);
      // The 200x200 bitmap only supplies a Graphics to measure with. Its size has no effect on the
      // result.
      Graphics tempGraphics = Graphics.FromImage(bmp);
      Font stampFont = new Font(font,fontSize,fontStyle);
      SizeF heightWidth = tempGraphics.MeasureString(measureString, stampFont);
      // The cell size is truncated to whole pixels, so 11.7 becomes 11. GenerateStamp calls this
      // first every time, so the cell matches the current stamp's default font.
      _heightPixel = (short)heightWidth.Height;
      _widthPixel = (short)heightWidth.Width;
      //Dispose of them.
      tempGraphics.Dispose();
      bmp.Dispose();
      stampFont.Dispose();
    }
    #endregion
  }
}
