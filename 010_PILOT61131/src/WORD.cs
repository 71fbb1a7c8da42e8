namespace PILOT_61131
{
}
