namespace GalmeTia.TemplateSupport
{
}
