/*
 * Runs a console survival game in which the player moves a door between three string states
 * (fechada, aberta and trancada) while a random draw each round decides whether a creature
 * strikes. Main keeps all state in local variables. porta holds the door state, eventos holds this
 * round's draw, and opcao holds the lowercased input. That input picks a door command and, once it
 * equals "sair", ends the do-while loop. Each round draws the event, prints the menu and state,
 * applies the command through an if-else chain, then resolves the event against the door state as
 * it stands after the command.
 */
using System;

namespace MonstroLoopado2
{
    class Program
    {
        static void Main(string[] args)
        {
            // Variáveis
            string porta = "fechada";
            string opcao = "";
            string enter1 = "> Tecle enter para continuar...";
            // eventos is overwritten at the top of every round before it is read, so this initial
            // value never affects play.
            string eventos = "não";
            // One Random instance is created once and reused for every round's draw.
            Random sorteio = new Random();

            /// Inicio do Jogo
            /// Texto do inicio do jogo
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("A ESCURIDÃO DA NOITE O ASSOMBRA.\nSEM LUGAR PARA SE ABRIGAR VOCÊ ENCONTRA\n" +
                "UM PEQUENO CASEBRE E SE APROXIMA DA PORTA DE ENTRADA.\nHÁ UMA CHAVE NA FECHADURA.\nNESSE MOMENTO VOCÊ... ");

            /// Loopings (Inicio)
            do
            {
                // Sorteio do evento desta rodada
                if (sorteio.Next(1, 6) == 1)
                {
                    // Next(1, 6) excludes its upper bound and returns 1 to 5, so an event fires
                    // with a 1 in 5 chance per round. It is drawn before the player chooses but
                    // resolved afterwards, so locking the door this round still protects against
                    // this round's event.
                    eventos = "sim";
                }
                else
                {
                    eventos = "não";
                }

                // Interface no console
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("\n|| Escolhe:  \n|| digite 1- ABRE A PORTA\n|| digite 2- FECHA A PORTA\n|| digite 3- TRANCA A PORTA COM A CHAVE\n" +
                    "|| digite 4- DESTRANCA A PORTA COM A CHAVE\n||\n|| Digite \"sair\" para sair do jogo");

                /// Estado da porta
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.WriteLine($"\nA PORTA ESTÁ --> {porta}\n");

                // Escolha da porta do usúario
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("> Escolha uma opção > ");
                Console.ForegroundColor = ConsoleColor.DarkYellow;
                // Lowercasing lets "SAIR" or "Sair" end the game; the digit commands are
                // unaffected.
                opcao = Console.ReadLine().ToLower(); // Aceitar letras maiusculas
                Console.ForegroundColor = ConsoleColor.White;


                /// Situações da Porta (Comandos)
                if ((opcao == "1") && (porta == "fechada"))
                {
                    Console.ForegroundColor = ConsoleColor.Green;
                    // Only four pairings change the door: 1 opens a closed door, 2 closes an open
                    // one, 3 locks a closed one and 4 unlocks a locked one back to closed. Every
                    // other pairing reassigns the current state and just explains why.
                    porta = "aberta";
                    Console.WriteLine("Voce abriu a porta");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "1") && (porta == "aberta"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "aberta";
                    Console.WriteLine("A porta ja esta aberta");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "1") && (porta == "trancada"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "trancada";
                    Console.WriteLine("A porta esta trancada, você deve destrancar primeiro");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "2") && (porta == "fechada"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "fechada";
                    Console.WriteLine("Ela ja está fechada");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "2") && (porta == "aberta"))
                {
                    Console.ForegroundColor = ConsoleColor.Green;
                    porta = "fechada";
                    Console.WriteLine("Voce fechou a porta, ela estava aberta");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "2") && (porta == "trancada"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "trancada";
                    Console.WriteLine("A porta está trancada, destranque ela primeiro");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "3") && (porta == "aberta"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "aberta";
                    // Locking needs a closed door, so getting from open to locked takes two
                    // rounds, each exposed to its own draw.
                    Console.WriteLine("A porta esta aberta, você deve fechar ela primeiro");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "3") && (porta == "fechada"))
                {
                    Console.ForegroundColor = ConsoleColor.Green;
                    porta = "trancada";
                    Console.WriteLine("Você trancou a porta");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "3") && (porta == "trancada"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "trancada";
                    Console.WriteLine("A porta ja estava trancada e permanece trancada");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "4") && (porta == "aberta"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "aberta";
                    Console.WriteLine("A porta esta aberta, não precisa destrancar");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "4") && (porta == "fechada"))
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    porta = "fechada";
                    // Unlocking a door that is merely closed is refused and the state stays
                    // fechada.
                    Console.WriteLine("A porta esta fechada, para destrancar, tranque a porta primeiro");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if ((opcao == "4") && (porta == "trancada"))
                {
                    Console.ForegroundColor = ConsoleColor.Green;
                    porta = "fechada";
                    Console.WriteLine("A porta agora está apenas fechada, ela estava trancada");
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else if (opcao != "sair")
                {
                    // Empty or unrecognised input leaves porta unchanged, but the round's event is
                    // still resolved below.
                    Console.WriteLine("Opção Inválida...\nNão demore muito que algo pode acontecer...");
                }

                if(opcao == "sair")
                {
                    // After quitting, every event branch below is skipped because each checks
                    // opcao != "sair", and the while condition then ends the loop.
                    Console.WriteLine("SAINDO.......");
                }

                /// Eventos (Inicio)
                if ((porta == "aberta") && (eventos == "não") && (opcao != "sair") ||(porta == "fechada") && (eventos == "não") && (opcao != "sair")||(porta == "trancada") && (eventos == "não") && (opcao != "sair"))
                {
                    // Because porta only ever holds one of the three state strings, the condition
                    // above reduces to no event this round and the player did not quit.
                    Console.ForegroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("Nada aconteceu... Por enquanto.");

                    Console.ForegroundColor = ConsoleColor.White;
                    Console.WriteLine($"\n{enter1}");
                    // ReadLine pauses until Enter, and Clear then wipes the screen so the next
                    // round redraws the menu and door state from the top.
                    Console.ReadLine();
                    Console.Clear();
                }
                else if ((porta == "aberta") && (eventos == "sim") && (opcao != "sair"))
                {
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    Console.WriteLine("Você é atacado por alguma criatura. Ela avança sobre você de dentro da porta aberta. Fim de jogo");
                    // Forcing opcao to "sair" ends the do-while after this round. The SAINDO
                    // message is not printed because that check already ran earlier in the round.
                    opcao = "sair";
                }
                else if ((porta == "fechada") && (eventos == "sim") && (opcao != "sair"))
                {
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    Console.WriteLine("Com um estrondo, a porta fechada é feita em pedaços e algo avança em sua direção, um monstro?. Fim de jogo");
                    opcao = "sair";
                }
                else if ((porta == "trancada") && (eventos == "sim") && (opcao != "sair"))
                {
                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                    // A locked door is the only state that survives a drawn event, so play
                    // continues and the screen is cleared exactly as in the quiet case.
                    Console.WriteLine("Você ouve algo de dentro da porta, mas por sua sorte a porta está trancada, nada acontece... Por enquanto");

                    Console.ForegroundColor = ConsoleColor.White;
                    Console.WriteLine($"\n{enter1}");
                    Console.ReadLine();
                    Console.Clear();
                }
                /// Eventos (Fim)

            }
            while (opcao != "sair");

            // Loopings (Fim)
            Console.ReadLine();
        }
    }
}
