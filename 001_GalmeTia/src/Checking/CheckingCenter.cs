namespace GalmeTia.Checking
{
}
