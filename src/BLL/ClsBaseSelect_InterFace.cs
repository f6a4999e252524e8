namespace BLL
{
    //接口资料与本地资料同表同内码
    public class ClsBaseSelect_InterFace : ClsBaseSelect { }
}
