using MathAlgoLibrary;

namespace FenvaLix {
    public class CFactorixeExpression {
        public string Solve(string Expression) {
            cQuadratic quadratic = new cQuadratic();
            quadratic.SolveQuad(Expression, true);

            // The returned text is read from cAddString after SolveQuad runs, not from quadratic.
            return cAddString.AddStringToFinalString(1, "OneLiner");
        }
    }
}
