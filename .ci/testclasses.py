# Lists the test classes (those holding a [Fact] or [Theory]); with --totals FILE, sums the runner's totals
# ("Total: 5, Errors: 0, Failed: 1, Skipped: 0") into one line "N passed, N failed, N skipped".
import glob, re, sys

if len(sys.argv) > 2 and sys.argv[1] == "--totals":
    t = open(sys.argv[2], errors="replace").read()
    m = re.findall(r"Total: (\d+), Errors: (\d+), Failed: (\d+), Skipped: (\d+)", t)
    total, errors, failed, skipped = [sum(int(x[i]) for x in m) for i in range(4)]
    lost = len(re.findall(r"CLASS LOST", t))
    print("%d passed, %d failed, %d skipped" % (total - errors - failed - skipped, errors + failed + lost, skipped))
    sys.exit(1 if errors + failed + lost or total == 0 else 0)

for f in sorted(glob.glob("tests/**/*.cs", recursive=True)):
    t = open(f, encoding="utf-8", errors="replace").read()
    ns = re.search(r"namespace\s+([\w.]+)", t)
    for m in re.finditer(r"public\s+(?:sealed\s+)?class\s+(\w+)", t):
        body = t[m.end():]
        nxt = re.search(r"public\s+(?:sealed\s+)?class\s+\w+", body)
        if re.search(r"\[(Fact|Theory)", body[:nxt.start()] if nxt else body):
            print((ns.group(1) + "." if ns else "") + m.group(1))
