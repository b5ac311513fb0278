/*
 * Holds one display item's settings (logical title, entity property name and column width) as a
 * plain object that a property grid can expand and edit field by field.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ImpMasterBat.Smartcat.Forms
{
  /// <summary>
  /// ExpandableObjectConverter lets the designer's property grid show Text, DataPropertyName and
  /// Width as child rows when this object is a property of a control.
  /// </summary>
  [
      TypeConverter(typeof(ExpandableObjectConverter))
  ]
  public class ViewWindowParamItems
  {

    #region コンストラクタ

    /// <summary>ViewWindowParamItemsクラスのインスタンスを初期化する</summary>
    public ViewWindowParamItems()
    {

      //再定義。
      this._Text = "";
      // These starting values match each property's DefaultValue attribute ("" and 100), so the
      // designer treats an untouched item as unchanged.
      this._DataPropertyName = "";
      this._Width = 100;

    }

    #endregion

    #region プロパティ群

    [
      System.ComponentModel.Category("Extend - その他"),
      System.ComponentModel.Browsable(true),
      System.ComponentModel.Description("検索キーワード・表示項目の論理タイトルを取得または設定します"),
      System.ComponentModel.DefaultValue("")
    ]
    public string Text
    {
      get { return _Text; }
      set { _Text = value; }
    }

    [
      System.ComponentModel.Category("Extend - その他"),
      System.ComponentModel.Browsable(true),
      System.ComponentModel.Description("検索ソースに指定されたエンティティのプロパティ名を取得または設定します"),
      System.ComponentModel.DefaultValue("")
    ]
    public string DataPropertyName
    {
      get { return _DataPropertyName; }
      set { _DataPropertyName = value; }
    }

    [
      System.ComponentModel.Category("Extend - その他"),
      System.ComponentModel.Browsable(true),
      System.ComponentModel.Description("項目の表示幅を取得または設定します"),
      System.ComponentModel.DefaultValue(100)
    ]
    public int Width
    {
      get { return _Width; }
      set { _Width = value; }
    }

    private string _Text;
    private string _DataPropertyName;
    private int _Width;

    #endregion

  }

}
