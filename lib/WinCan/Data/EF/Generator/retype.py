import re, sys, os
os.chdir(os.path.dirname(os.path.abspath(__file__)))
# retype.py ENT.COL=type ...   (ENT may be * for every entity having the column)
s=open('model.txt').read()
for arg in sys.argv[1:]:
    lhs, t = arg.split('=')
    ent, col = lhs.split('.')
    for m in re.finditer(r'^(\S+) \S+:.*$', s, re.M):
        if ent != '*' and m.group(1) != ent: continue
        line = m.group(0)
        new = re.sub(r'(?<= )%s(:[^ ]+)?(?= |$)' % re.escape(col), '%s:%s' % (col, t), line)
        if new != line:
            s = s.replace(line, new)
open('model.txt','w').write(s)
