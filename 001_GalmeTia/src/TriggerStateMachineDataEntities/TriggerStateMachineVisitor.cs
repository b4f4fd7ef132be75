namespace TriggerStateMachineDataEntities
{
}
