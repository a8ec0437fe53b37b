/*
 * Holds one node of a tree view: its display text, a function view type and an optional list of
 * child nodes, so nodes nest through Childlens.
 */
using System.Collections.Generic;

namespace SDManager2.ViewModels
{
  public class CTreeInfoViewModel : SDManager2.Common.CViewModelBase
  {

    /// <summary>
    /// treeview를 그리기 위한 데이터를 저장
    /// </summary>
    /// <param name="DstrInTreeInfo"></param>
    public CTreeInfoViewModel(string DstrInTreeInfo)
    {
      DstrTreeInfo = DstrInTreeInfo;

      // Both constructors fix the view type to NONE; it stays so until the property is assigned.
      DeFuncViewType = SDManager2.Common.Setting.EFuncViewType.NONE;
    }

    /// <summary>
    /// treeview를 그리기 위한 데이터를 저장
    /// </summary>
    /// <param name="DstrInTreeInfo"></param>
    /// <param name="DlstChileTreeInfo"></param>
    public CTreeInfoViewModel(string DstrInTreeInfo, List<CTreeInfoViewModel> DlstChileTreeInfo)
    {
      DstrTreeInfo = DstrInTreeInfo;

      DeFuncViewType = SDManager2.Common.Setting.EFuncViewType.NONE;

      // Goes through the property setter, so a change notice is raised; the one-argument
      // constructor leaves Childlens null.
      this.Childlens = DlstChileTreeInfo;
    }

    private List<CTreeInfoViewModel> childlens;
    public List<CTreeInfoViewModel> Childlens
    {
      get
      {
        return this.childlens;
      }
      set
      {
        this.childlens = value;
        RaisePropertyChanged("Childlens");
      }
    }

    /// <summary>
    /// This and DeFuncViewType are auto-properties and raise no change notice, unlike Childlens.
    /// </summary>
    public string DstrTreeInfo
    {
      get;
      set;
    }

    public SDManager2.Common.Setting.EFuncViewType DeFuncViewType
    {
      get;
      set;
    }
  }
}
