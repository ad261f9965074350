/*
 * Unit kinds: six ant roles, a queen ant and a spider.
 */
namespace AntGeneral
{
    public enum UnidadTipo
    {
        HormigaObrera, HormigaSoldado, HormigaExploradora, HormigaGuerrera, HormigaMedico,HormigaHonda,HormigaReina,Araña   
    }
}
