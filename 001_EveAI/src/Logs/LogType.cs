/*
 * Log entry kinds stored in one byte; zero means not defined.
 */
namespace EveAI.Logs
{
	public enum LogType : byte { NotDefined = 0, None = 1, Notify = 2, Question = 3, Info = 4, Warning = 5, Combat = 6 }
}
