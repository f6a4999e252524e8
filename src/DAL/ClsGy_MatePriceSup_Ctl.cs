namespace DAL
{
    //供应商物料价格（窗体只创建，不调用成员；价格由 h_p_IF_GetMatePriceSup 取）
    public class ClsGy_MatePriceSup_Ctl
    {
    }
}
